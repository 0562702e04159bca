/*
 * Takes the monthly cost of insurance and policy fee out of the running fund value, and marks the
 * policy as lapsed when the fund would go negative. It first reads the death benefit option for
 * the current month. For any option except "05" it calls Function_ULIllustrationCalcPolicyCOI,
 * which returns the scenario collection that the rest of the method reads. It then reads
 * ModalPolicyCOIKey, FundValueKey and ModalPolicyFeeKey from that collection, subtracts, clamps at
 * zero and writes FundValueKey back.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationDeductCOI
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// The returned dictionary is whatever the COI calculation returned, or the input
        /// collection when that call is skipped. Callers should use the return value rather than
        /// assume the passed reference was the one updated.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection)
        {
            #region Declarations
            var TOLERANCE = AsHelper.ToDouble(999999999999L);
            var LOOPINDEX_INCREMENTBY = AsHelper.ToInt(1);
            var DECIMAL_SIZE_MINVALUE = AsHelper.ToDouble(1);
            var NUMBER_ZERO = AsHelper.ToDouble(0);
            var INT_ZERO = AsHelper.ToInt(0);
            var INT_NEGATIVE_ONE = AsHelper.ToInt(-1);
            var INT_NEGATIVE_ONE_FL = AsHelper.ToDouble(-1);
            var STR_CONSTANT_CHECK = Convert.ToString("CHECKED");
            var STR_CONSTANT_UNCHECKED = Convert.ToString("UNCHECKED");
            var BOOL_TRUE = AsHelper.ToBool(true);
            var BOOL_FALSE = AsHelper.ToBool(false);
            var STR_ALPHANUMBER_01 = Convert.ToString("01");
            var STR_ALPHANUMBER_00 = Convert.ToString("00");
            var INT_ONE = AsHelper.ToInt(1);
            var INT_ZERO_COMP = AsHelper.ToInt(0);
            var cstrNA = Convert.ToString("NA");
            var PI = AsHelper.ToDouble(3.141592);
            var INT_CONSTANT_TWO = AsHelper.ToInt(2);
            var CSTR_CoverageLevel_01 = Convert.ToString("01");
            var CSTR_CoverageLevel_02 = Convert.ToString("02");
            var CSTR_NonSmokerInd_01 = Convert.ToString("01");
            var CSTR_NonSmokerInd_02 = Convert.ToString("02");
            var CSTR_SubStdTobaccoProcessInd_01 = Convert.ToString("01");
            var CSTR_SubStdTobaccoProcessInd_03 = Convert.ToString("03");
            var CSTR_HealthRiskClassInd_01 = Convert.ToString("01");
            var CSTR_HealthRiskClassInd_12 = Convert.ToString("12");
            var KeyPolicyProductAndPlanCode_T10 = Convert.ToString("T10");
            var KeyPolicyProductAndPlanCode_T10RPB = Convert.ToString("T10RPB");
            var KeyPolicyProductAndPlanCode_T15 = Convert.ToString("T15");
            var KeyPolicyProductAndPlanCode_T20 = Convert.ToString("T20");
            var KeyPolicyProductAndPlanCode_T30 = Convert.ToString("T30");
            var CSTR_LGT_SEX_01 = Convert.ToString("01");
            var CSTR_LGT_SEX_02 = Convert.ToString("02");
            var CSTR_LGT_SEX_03 = Convert.ToString("03");
            var CSTR_LGT_USP_TYPE1 = Convert.ToString("01");
            var CSTR_LGT_USP_ACCEL_4_APP_REJ = Convert.ToString("03");
            var CSTR_LGT_USP_ACCEL_6_DIAG_LT_S = Convert.ToString("02");
            var CSTR_LGT_USP_ACCEL_6_DIAG_GTE_S = Convert.ToString("04");
            var CSTR_LGT_USP_ACCEL_6_CHARGES_APPLY_MONTH = Convert.ToString("37");
            var CSTR_LGT_USP_ACCEL_6_CHARGES_APPLY = Convert.ToString("01");
            var CSTR_LGT_USP_ACCEL_6_CHARGES_NOT_APPLY_MONTH = Convert.ToString("35");
            var CSTR_LGT_USP_AGE_MIN_ACCEL_4 = Convert.ToString("20");
            var LGTUSPACCEL_CHARGE_FREE_DURATION = Convert.ToString("07");
            var CSTR_LGT_USP_ACCEL_7_NO_UCST = Convert.ToString("00");
            var CSTR_LGT_USP_ACCEL_7_GE_MIN_TBL_RATING = Convert.ToString("01");
            var CSTR_LGT_USP_ACCEL_7_LT_MIN_TBL_RATING = Convert.ToString("02");
            var CSTR_LGT_USP_ACCEL_7_UCST_OPTION_1 = Convert.ToString("01");
            var CSTR_LGT_USP_ACCEL_7_UCST_OPTION_2 = Convert.ToString("02");
            var CSTR_LGT_USP_ACCEL_7_VIRTUAL_NO_UCST = Convert.ToString("00");
            var CSTR_LGT_USP_ACCEL_7_MONTH_NOT_APPLY = Convert.ToString("11");
            var CSTR_LGT_USP_ACCEL_7_MONTH_APPLY = Convert.ToString("10");
            var CSTR_LGT_USP_UW110 = Convert.ToString("79");
            var CSTR_CoverageLevel_PLAN_1 = Convert.ToString("01");
            var CSTR_CoverageLevel_PLAN_3 = Convert.ToString("04");
            var CSTR_HealthRiskClassInd_ML3 = Convert.ToString("71");
            var CSTR_LGT_USP_ACCEL_8_OPTION = Convert.ToString("34");
            var CSTR_CoverageLevel_BAND_A = Convert.ToString("01");
            var CSTR_CoverageLevel_BAND_B = Convert.ToString("02");
            var CSTR_CoverageLevel_BAND_C = Convert.ToString("03");
            var CSTR_CoverageLevel_BAND_D = Convert.ToString("04");
            var CSTR_LGT_USP_ACCEL_9_OPTION_1 = Convert.ToString("01");
            var CSTR_LGT_USP_ACCEL_9_OPTION_2 = Convert.ToString("02");
            var CSTR_LGT_USP_ACCEL_9_OPTION = Convert.ToString("34");
            var CSTR_LGT_USP_ACCEL_4_USE_CCnMortTbl_IEC_3Backup = Convert.ToString("300");
            var CSTR_LGT_USP_ACCEL_4_USE_CCnMortTbl_IEC_TermBckup = Convert.ToString("341");
            var CSTR_LGT_USP_ACCEL_4_USE_CCnMortTbl_IEC_2Backup_Cls = Convert.ToString("301");
            var CSTR_LGT_USP_ACCEL_4_USE_CCnMortTbl_IEC_TermBckup_Cls = Convert.ToString("340");
            var CSTR_LGT_USP_ACCEL_4_USE_CCnMortTbl_IEC_2Backup_Band = Convert.ToString("701");
            var CSTR_LGT_USP_ACCEL_4_USE_CCnMortTbl_IEC_TermBckup_Band = Convert.ToString("700");
            var CSTR_LGT_USP_ACCEL_4_USE_CCnMortTbl_IEC_CliamEliminationAmounts = Convert.ToString("3401");
            var CSTR_LGT_USP_ACCEL_4_USE_CCnMortTbl_IEC_TermBckup_Band_OfferClassA = Convert.ToString("3402");
            var CSTR_LGT_USP_ACCEL_4_USE_CCnMortTbl_IEC_TermBckup_Band_OfferClassB = Convert.ToString("3403");
            var CSTR_LGT_USP_PLD_ACCEL_4_VARIOUS_CCn_MortalityFactor = Convert.ToString("131");
            var CSTR_LGT_USP_ACCEL_4_SA_ONLY_BasicPlan_ATRA = Convert.ToString("137");
            var LGTUSPACCEL_COIRATES_BAND_A = Convert.ToString("520");
            var LGTUSPACCEL_COIRATES_BAND_A_E = Convert.ToString("530");
            var LGTUSPACCEL_COIRATES_TABLED_RATING = Convert.ToString("700");
            var LGTUSPACCEL_COIRATES_TABLED_RATING_COV = Convert.ToString("701");
            var CSTR_LGT_USP_ACCEL_6_LABEL = Convert.ToString("01");
            var CSTR_LGT_USP_ACCEL_6_MESSAGE = Convert.ToString("02");
            var CSTR_LGT_USP_ACCEL_6_FLAG = Convert.ToString("01");
            var CSTR_LGT_USP_ACCEL_2_T10_A3_DB5 = Convert.ToString("02");
            var CSTR_LGT_USP_ACCEL_3_OFFERED_DIS_STOP_INC_FAIL = Convert.ToString("03");
            var CSTR_LGT_USP_ACCEL_3_OFFERED = Convert.ToString("01");
            var CSTR_LGT_USP_ACCEL_4_Yes = Convert.ToString("02");
            var CSTR_DeathBenefitOption_01 = Convert.ToString("01");
            var CSTR_DeathBenefitOption_02 = Convert.ToString("02");
            var CSTR_DeathBenefitOption_03 = Convert.ToString("03");
            var CSTR_DeathBenefitOption_04 = Convert.ToString("04");
            var CSTR_DeathBenefitOption_05 = Convert.ToString("05");
            var CSTR_LGT_USP_ACCEL_8_OPTION_ONE = Convert.ToString("01");
            var CSTR_LGT_USP_ACCEL_9_OPTION_TWO = Convert.ToString("02");
            var CSTR_LGT_USP_ACCEL_7_MONTH_APPLY_EXCL_BASICPLAN = Convert.ToString("03");
            var CSTR_LGT_USP_ACCEL_MONTH = Convert.ToString("04");
            var CSTR_LGT_USP_UW_HISTORY = Convert.ToString("22");
            var CSTR_LGT_USP_UW_HISTORY_OPTION = Convert.ToString("34");
            var CSTR_LGT_USP_ACCEL_10_A_PRINTED = Convert.ToString("75");
            var CSTR_LGT_USP_ACCEL_10_B_PRINTED = Convert.ToString("76");
            var CSTR_LGT_USP_ACCEL_10_C_PRINTED = Convert.ToString("77");
            var CSTR_LGT_USP_ACCEL_10_D_PRINTED = Convert.ToString("78");
            var CSTR_LGT_USP_ACCEL_MONTH_RIDER_CHARGE_or_MONTH_AIR = Convert.ToString("08");
            var CSTR_LGT_USP_ACCEL_RIDER_EXP_CHARGE = Convert.ToString("80");
            var INT_USP_INT_RIDER_OVERRIDE_IND_ON = Convert.ToString("01");
            var INT_USP_INT_RIDER_OVERRIDE_IND_OFF = Convert.ToString("02");
            var iPolicyYear = AsHelper.ToInt(3);
            var INT_ACCEL_4_USE_CCnMortTbl_IEC_2Backup = AsHelper.ToInt(1);
            var INT_ACCEL_2_A3_DB5 = AsHelper.ToInt(2);

            var InputArraysCollection_Dict = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
            // iMonth is used directly as the list index below, with no minus-one offset. The death
            // benefit option list must therefore hold the current month's entry at position
            // iMonth, and a list shorter than iMonth + 1 has no entry for it.
            var iMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            var DEATHBENEFITOPTION_Array_2Dim = new List<string>(AsHelper.ToInt(0));
            DEATHBENEFITOPTION_Array_2Dim.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
            DEATHBENEFITOPTION_Array_2Dim = (List<string>)AsHelper.ItemAtIndex(InputArraysCollection_Dict, "DeathBenefitOptionArrayKey");
            var eMethodToFollow = Convert.ToString(AsHelper.ItemAtIndex(DEATHBENEFITOPTION_Array_2Dim, (int)iMonth));
            // With option "05" the COI is not recomputed. Whatever value ModalPolicyCOIKey already
            // holds in the collection is still deducted below, so that key must be set beforehand
            // or be acceptable as it stands.
            if (eMethodToFollow != CSTR_DeathBenefitOption_05)
            {
                var iPolicyCOIRate = INT_ZERO_COMP;
                var MarkBlendCorridorOption = INT_ONE;
                // Passes the month's option with a starting COI rate of 0 and a corridor-blend
                // flag of 1. The result replaces ScenarioDataCollection, so the reads that follow
                // see any ModalPolicyCOIKey and FundValueKey values the call stored.
                ScenarioDataCollection = Function_ULIllustrationCalcPolicyCOI.Execute(illusCtx, ScenarioDataCollection, eMethodToFollow, iPolicyCOIRate, MarkBlendCorridorOption);
            }
            // These reads must come after the COI call so that they pick up its output rather than
            // stale values.
            var iModPolicyCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ModalPolicyCOIKey"));
            var iFVM1_1 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
            var iModPolicyFee = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ModalPolicyFeeKey"));
            // Both charges come off together. For example, fund 100 with COI 80 and fee 30 gives
            // -10, which the next test catches.
            iFVM1_1 = iFVM1_1 - iModPolicyCOI - iModPolicyFee;
            // A shortfall is not carried forward: the fund is set to zero and the unpaid part of
            // the charges is dropped. A result of exactly zero does not count as a lapse.
            if (iFVM1_1 < NUMBER_ZERO)
            {
                iFVM1_1 = 0;
                // The flag is only ever set to true here and never cleared. Once a month lapses,
                // the flag stays set for later months unless other code resets it.
                AsHelper.CollectionSetValue(ScenarioDataCollection, "LapseFlagKey", BOOL_TRUE);
            }
            // Written back on every call, whether or not the fund was clamped, so later steps of
            // the month see the fund value after charges.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", iFVM1_1);
            #endregion
            #region Return Object
            return ScenarioDataCollection;
            #endregion
        }
    }
}
