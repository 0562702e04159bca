/*
 * Runs a pre-test for one illustration month by deriving a death benefit percentage from that
 * month's death benefit option and then running the cost of insurance and maximum deposit steps. A
 * negative maximum deposit, net of premium tax, becomes a positive dump-out amount. That amount is
 * split into taxable and non-taxable parts using the adjusted cost basis and stored in the
 * scenario collection. It is then moved out of the fund value and into the service account. Each
 * called step receives the scenario collection and returns one, and every later read uses the
 * returned collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_ULIllustrationPerformPreTest
    {
        /// <summary>
        /// The helper is resolved from the Ninject kernel once, when the class is first used, and
        /// every Execute call shares it. If resolution throws, the failure surfaces as a
        /// TypeInitializationException on first use.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Reads and writes scenario values by string key and passes OutputArraysCollection only to
        /// the maximum deposit step. Callers must use the returned dictionary, because each called
        /// step may hand back a different instance.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection, Dictionary<string, object> OutputArraysCollection)
        {
            #region *** START: ABC initial declarations *** 

            // The constants are built through the same conversion helpers used for collection
            // values, so comparisons below are made between values of matching types.
            double num_999999999999 = AsHelper.ToDouble((object) 999999999999);
            int num_1 = AsHelper.ToInt((object) 1);
            double num_1_00 = AsHelper.ToDouble((object) 1);
            double num_0 = AsHelper.ToDouble((object) 0);
            int num_0_000 = AsHelper.ToInt((object) 0);
            int num__1 = AsHelper.ToInt((object) -1);
            double num__1_00 = AsHelper.ToDouble((object) -1.00);
            string txt_CHECKED = Convert.ToString((object) "CHECKED");
            string txt_UNCHECKED = Convert.ToString((object) "UNCHECKED");
            bool bin_TRUE = AsHelper.ToBool(true);
            bool bin_FALSE = AsHelper.ToBool(false);
            string txt_01 = Convert.ToString((object) "01");
            string txt_00 = Convert.ToString((object) "00");
            int num_1_000 = AsHelper.ToInt((object) 1);
            int num_0_000b = AsHelper.ToInt((object) 0);
            string txt_NA = Convert.ToString((object) "NA");
            double num_3_141592 = AsHelper.ToDouble((object) 3.141592);
            int num_2 = AsHelper.ToInt((object) 2);
            string txt_01b = Convert.ToString((object) "01");
            string txt_02 = Convert.ToString((object) "02");
            string txt_01c = Convert.ToString((object) "01");
            string txt_02b = Convert.ToString((object) "02");
            string txt_01d = Convert.ToString((object) "01");
            string txt_03 = Convert.ToString((object) "03");
            string txt_01e = Convert.ToString((object) "01");
            string txt_12 = Convert.ToString((object) "12");
            string txt_T10 = Convert.ToString((object) "T10");
            string txt_T10RPB = Convert.ToString((object) "T10RPB");
            string txt_T15 = Convert.ToString((object) "T15");
            string txt_T20 = Convert.ToString((object) "T20");
            string txt_T30 = Convert.ToString((object) "T30");
            string txt_01f = Convert.ToString((object) "01");
            string txt_02c = Convert.ToString((object) "02");
            string txt_03b = Convert.ToString((object) "03");
            string txt_01g = Convert.ToString((object) "01");
            string txt_03c = Convert.ToString((object) "03");
            string txt_02d = Convert.ToString((object) "02");
            string txt_04 = Convert.ToString((object) "04");
            string txt_37 = Convert.ToString((object) "37");
            string txt_01h = Convert.ToString((object) "01");
            string txt_35 = Convert.ToString((object) "35");
            string txt_20 = Convert.ToString((object) "20");
            string txt_07 = Convert.ToString((object) "07");
            string txt_00b = Convert.ToString((object) "00");
            string txt_01i = Convert.ToString((object) "01");
            string txt_02e = Convert.ToString((object) "02");
            string txt_01j = Convert.ToString((object) "01");
            string txt_02f = Convert.ToString((object) "02");
            string txt_00c = Convert.ToString((object) "00");
            string txt_11 = Convert.ToString((object) "11");
            string txt_10 = Convert.ToString((object) "10");
            string txt_79 = Convert.ToString((object) "79");
            string txt_01k = Convert.ToString((object) "01");
            string txt_04b = Convert.ToString((object) "04");
            string txt_71 = Convert.ToString((object) "71");
            string txt_34 = Convert.ToString((object) "34");
            string txt_01l = Convert.ToString((object) "01");
            string txt_02g = Convert.ToString((object) "02");
            string txt_03d = Convert.ToString((object) "03");
            string txt_04c = Convert.ToString((object) "04");
            string txt_01m = Convert.ToString((object) "01");
            string txt_02h = Convert.ToString((object) "02");
            string txt_34b = Convert.ToString((object) "34");
            string txt_300 = Convert.ToString((object) "300");
            string txt_341 = Convert.ToString((object) "341");
            string txt_301 = Convert.ToString((object) "301");
            string txt_340 = Convert.ToString((object) "340");
            string txt_701 = Convert.ToString((object) "701");
            string txt_700 = Convert.ToString((object) "700");
            string txt_3401 = Convert.ToString((object) "3401");
            string txt_3402 = Convert.ToString((object) "3402");
            string txt_3403 = Convert.ToString((object) "3403");
            string txt_131 = Convert.ToString((object) "131");
            string txt_137 = Convert.ToString((object) "137");
            string txt_520 = Convert.ToString((object) "520");
            string txt_530 = Convert.ToString((object) "530");
            string txt_700b = Convert.ToString((object) "700");
            string txt_701b = Convert.ToString((object) "701");
            string txt_01n = Convert.ToString((object) "01");
            string txt_02i = Convert.ToString((object) "02");
            string txt_01o = Convert.ToString((object) "01");
            string txt_02j = Convert.ToString((object) "02");
            string txt_03e = Convert.ToString((object) "03");
            string txt_01p = Convert.ToString((object) "01");
            string txt_02k = Convert.ToString((object) "02");
            string txt_01q = Convert.ToString((object) "01");
            string txt_02l = Convert.ToString((object) "02");
            string txt_03f = Convert.ToString((object) "03");
            string txt_04d = Convert.ToString((object) "04");
            string txt_05 = Convert.ToString((object) "05");
            string txt_01r = Convert.ToString((object) "01");
            string txt_02m = Convert.ToString((object) "02");
            string txt_03g = Convert.ToString((object) "03");
            string txt_04e = Convert.ToString((object) "04");
            string txt_22 = Convert.ToString((object) "22");
            string txt_34c = Convert.ToString((object) "34");
            string txt_75 = Convert.ToString((object) "75");
            string txt_76 = Convert.ToString((object) "76");
            string txt_77 = Convert.ToString((object) "77");
            string txt_78 = Convert.ToString((object) "78");
            string txt_08 = Convert.ToString((object) "08");
            string txt_80 = Convert.ToString((object) "80");
            string txt_01s = Convert.ToString((object) "01");
            string txt_02n = Convert.ToString((object) "02");
            int var_ZeroCOIIconIndex = AsHelper.ToInt((object) 3);
            int var_ageAipPolicyYearCorridor = AsHelper.ToInt((object) 1);
            int var_fundValuesPolicyYearCorridor = AsHelper.ToInt((object) 2);
            // The corridor position is fixed at policy year 1, month 0, and both the cost of
            // insurance step and the maximum deposit step receive it.
            int var_policyYearInCorridor = num_1_000;
            int var_monthInCorridor = num_0_000b;
            // The month index is read once and reused for every per-month array lookup below. The
            // direct casts throw InvalidCastException if the stored objects are not of these
            // types.
            var IllustrationMonthKey_i = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            var InputArraysCollectionKey_t = ((Dictionary<string, object>) AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey"));
            var DeathBenefitOptionArrayKey_t = new List<string>() {};
            DeathBenefitOptionArrayKey_t.AddRange(Enumerable.Repeat<string>((string) Convert.ToString(""), AsHelper.ToInt(num_0_000)));    
            DeathBenefitOptionArrayKey_t = ((List<string>) AsHelper.ItemAtIndex(InputArraysCollectionKey_t, "DeathBenefitOptionArrayKey"));
            // The option is matched below by exact ordinal string equality, so only the
            // two-character codes such as "02" and "04" select a branch. Any other value keeps the
            // percentage at 0.
            var var_deathBenefitOption_t = Convert.ToString(AsHelper.ItemAtIndex(DeathBenefitOptionArrayKey_t, IllustrationMonthKey_i));
            var var_newDeathBenefitPct_t = num_0;
            if(var_deathBenefitOption_t == "02")
            {
                var DeathBenefitIndexedPctArrayKey_t = new List<double?>() {};
                DeathBenefitIndexedPctArrayKey_t.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(num_0_000)));    
                DeathBenefitIndexedPctArrayKey_t = ((List<double?>) AsHelper.ItemAtIndex(InputArraysCollectionKey_t, "DeathBenefitIndexedPctArrayKey"));
                var_newDeathBenefitPct_t = AsHelper.ToDouble(AsHelper.ItemAtIndex(DeathBenefitIndexedPctArrayKey_t, IllustrationMonthKey_i));
            }
            if(var_deathBenefitOption_t == "04")
            {
                // Face amount and fund value are captured here, before the temporary change to the
                // fund value, so the original fund value can be restored after the NCPI step.
                var FaceAmountULKey_t = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
                var var_fundValue_t = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                var FundValueInterestRateArrayKey_t = new List<double?>() {};
                FundValueInterestRateArrayKey_t.AddRange(Enumerable.Repeat<double?>(num_0, AsHelper.ToInt(num_0_000)));    
                FundValueInterestRateArrayKey_t = ((List<double?>) AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueInterestRateArrayKey"));
                var var_interest_t = AsHelper.ToDouble(AsHelper.ItemAtIndex(FundValueInterestRateArrayKey_t, IllustrationMonthKey_i));
                // The fund value is grown by one period of the month's interest, for example 10000
                // × (1 + 0.004) = 10040, and it is this grown value that the NCPI step reads.
                var var_fundValueInp_t = var_fundValue_t * (num_1_00 + var_interest_t);
                AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", var_fundValueInp_t);
                //call doA3
                var var_policyNCPI_t = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyNCPIKey"));
                    // The stored policy NCPI is saved just before this call so that both it and
                    // the fund value can be put back afterwards. Only the NCPIKey result is kept
                    // from this step.
                    ScenarioDataCollection = Function_ULIllustrationCalcPolicyNCPI.Execute(illusCtx, IllustrationMonthKey_i, ScenarioDataCollection);
                // Restoring both keys makes the temporary interest growth invisible to the COI,
                // maximum deposit and dump-out logic that follows.
                AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", var_fundValue_t);
                AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyNCPIKey", var_policyNCPI_t);
                var var_ncpi_t = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NCPIKey"));
                // The percentage is the negated NCPI over face amount; an NCPI of 500 on a face of
                // 100000 gives -0.005.
                var_newDeathBenefitPct_t = (-(var_ncpi_t) / FaceAmountULKey_t);
            }
            // Option "05" skips the cost of insurance step entirely, while the maximum deposit
            // step below runs for every option.
            if(var_deathBenefitOption_t != "05")
            {
                //call doCOI
                    ScenarioDataCollection = Function_ULIllustrationCalcPolicyCOI.Execute(illusCtx, ScenarioDataCollection, var_deathBenefitOption_t, var_policyYearInCorridor, var_monthInCorridor);
            }
            //call doMaxDeposits
                ScenarioDataCollection = Function_ULIllustrationRunMaxDepositLogic.Execute(illusCtx, ScenarioDataCollection, OutputArraysCollection, var_policyYearInCorridor, var_newDeathBenefitPct_t);
            // These values are read after the maximum deposit step has run, from the collection
            // that step returned.
            var MaxDepositKey_i = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "MaxDepositKey"));
            var PremiumTaxRateKey_i = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxRateKey"));
            // The maximum deposit net of premium tax, for example -1000 × (1 − 0.02) = -980.
            var var_maxRPU_i = MaxDepositKey_i * (num_1_00 - PremiumTaxRateKey_i);
            // The min with 0 and the sign flip give a positive dump-out only when the net figure
            // is negative. For example, -980 becomes 980, while any net figure of 0 or more gives
            // 0. The result is rounded to 2 decimals.
            var var_preTestDumpOut_i = AsHelper.ToDouble(AsHelper.Round(num__1 * AsHelper.MinOf(num_0, var_maxRPU_i), 2));
            var var_taxablePreTestDumpOut_i = num_0;
            if(var_preTestDumpOut_i > num_0)
            {
                var var_ACB_i = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyACBKey"));
                // A negative adjusted cost basis is treated as 0, so it can never raise the
                // taxable part.
                var var_currentACB_i = AsHelper.MaxOf(num_0, var_ACB_i);
                var var_accountValue_i = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                var var_gcsv_i = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PreviousGuaranteedCSVKey"));
                var var_surrChrg_i = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PreviousSurrenderChargeKey"));
                var var_outstandingLoans_i = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey"));
                var_taxablePreTestDumpOut_i = num_0;
                // When surrender charge plus loans are at least the account value plus guaranteed
                // cash value, the divisor below would be zero or negative, and the taxable part
                // stays 0.
                if((var_accountValue_i + var_gcsv_i) > (var_surrChrg_i + var_outstandingLoans_i))
                {
                    // The basis is prorated by dump-out over net value. With a dump-out of 980, a
                    // fund value of 10000, a GCSV of 0, a surrender charge of 1000, no loans and
                    // an ACB of 5000, the ratio is 980 / 9000 ≈ 0.1089. That gives a basis share
                    // of about 544.4 and a taxable part of about 435.6, which rounds to whole
                    // units as 436.
                    var_taxablePreTestDumpOut_i = AsHelper.MaxOf(num_0, (var_preTestDumpOut_i - AsHelper.MaxOf(num_0, var_preTestDumpOut_i / (var_accountValue_i + var_gcsv_i - var_surrChrg_i - var_outstandingLoans_i)) * var_currentACB_i));            
                    var_taxablePreTestDumpOut_i = AsHelper.ToDouble(AsHelper.Round(var_taxablePreTestDumpOut_i, 0));
                }
            }
            // The impact is the non-taxable remainder; in the example it is 980 − 436 = 544.
            var var_preTestDumpOutImpact_i = (var_preTestDumpOut_i - var_taxablePreTestDumpOut_i);
            // All three keys are written on every call, so a month without a dump-out overwrites
            // earlier values with zeros.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTestDumpOutKey", var_preTestDumpOut_i);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxablePreTestDumpOutKey", var_taxablePreTestDumpOut_i);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTestDumpOutImpactKey", var_preTestDumpOutImpact_i);
            if(var_preTestDumpOut_i > num_0)
            {
                // The dump-out moves out of the fund value and into the service account by the
                // same amount, so their sum is unchanged.
                var var_accountValue_i = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                var_accountValue_i -= var_preTestDumpOut_i;
                AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", var_accountValue_i);
                var var_serviceAccount_i = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
                var_serviceAccount_i += var_preTestDumpOut_i;
                AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountKey", var_serviceAccount_i);
            }
            #endregion


            #region AX_DO_NOT_REMOVE_IE_GENERATED

            return ScenarioDataCollection;
            #endregion

            #region *** END: ABC result ***
            #endregion
        }
    }
}
