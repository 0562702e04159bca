/*
 * Works out the maximum deposit for the current illustration month and stores a yearly and a
 * monthly figure back into the scenario dictionary. It reads the month's death benefit option from
 * the input arrays and may first refresh policy COI. It then runs the shared max-deposit routine
 * with a face-amount test percentage. For options 03 and 04, a positive first result is turned
 * into a new percentage and the routine runs again, so the stored MaxDepositKey reflects that
 * second pass. The final amount is floored at zero, rounded to cents, reduced by the service
 * account and split into a whole-unit yearly and a cent-truncated monthly amount.
 * ScenarioDataCollection is read and written throughout and is replaced by each callee's return
 * value.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class Function_ULIllustrationCalcMaxDeposit
    {
        /// <summary>
        /// Helper resolved once from the Ninject kernel when the class is first used and shared by
        /// every call; every conversion, lookup, rounding and write below goes through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        public static System.Collections.Generic.Dictionary<string,object> Execute(IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string,object> ScenarioDataCollection, System.Collections.Generic.Dictionary<string,object> OutputArraysCollection)
        {
            // Shared block of named constants; this method reads ONE, ZERO, AvMod and the
            // DbOptionCode values from it.
            double MaxNumber = 999999999999;
            int INT_ONE = 1;
            double ONE = 1;
            double ZERO = 0;
            int INT_ZERO = 0;
            int INT_MINUS_ONE = -1;
            double DoubleNegativeOne = -1;
            string ConstChecked = System.Convert.ToString("CHECKED");
            string ConstUnchecked = System.Convert.ToString("UNCHECKED");
            bool ConstTrue = (bool)Convert.ToBoolean(true);
            bool ConstFalse = (bool)Convert.ToBoolean(false);
            string ConstUT = System.Convert.ToString("01");
            string ConstVUL = System.Convert.ToString("00");
            int AcMod = 1;
            int AvMod = 0;
            string ConstNA = System.Convert.ToString("NA");
            double ConstPi = (double)3.141592;
            int VarPolicyNumberSign = 2;
            string OverrideCodeA = System.Convert.ToString("01");
            string OverrideCodeB = System.Convert.ToString("02");
            string ReserveCodeA = System.Convert.ToString("01");
            string ReserveCodeB = System.Convert.ToString("02");
            string RiderCodeBase = System.Convert.ToString("01");
            string ConstCode03 = System.Convert.ToString("03");
            string ConstIss = System.Convert.ToString("01");
            string ConstCode12 = System.Convert.ToString("12");
            string ConstT10 = System.Convert.ToString("T10");
            string ConstBT10RPB = System.Convert.ToString("T10RPB");
            string ConstT15 = System.Convert.ToString("T15");
            string ConstT20 = System.Convert.ToString("T20");
            string ConstT30 = System.Convert.ToString("T30");
            string ConstLvl = System.Convert.ToString("01");
            string ConstRop = System.Convert.ToString("02");
            string ConstIop = System.Convert.ToString("03");
            string ConstPasa = System.Convert.ToString("01");
            string ConstAma = System.Convert.ToString("03");
            string ConstRsa = System.Convert.ToString("02");
            string ConstCode04 = System.Convert.ToString("04");
            string ConstT19 = System.Convert.ToString("37");
            string ConstIntList = System.Convert.ToString("01");
            string ConstAddDep = System.Convert.ToString("35");
            string ConstAddWsd = System.Convert.ToString("20");
            string ConstSap = System.Convert.ToString("07");
            string ConstUnknown = System.Convert.ToString("00");
            string ModeFirstYear = System.Convert.ToString("01");
            string ModeCurrentYear = System.Convert.ToString("02");
            string HolidayBonusNo = System.Convert.ToString("01");
            string HolidaySpreadYear = System.Convert.ToString("02");
            string MinimumPremiumNone = System.Convert.ToString("00");
            string MinimumPremiumAAP = System.Convert.ToString("11");
            string ConstTamrra = System.Convert.ToString("10");
            string MinimumPremiumOther = System.Convert.ToString("79");
            string MultipleRateTypeSingle = System.Convert.ToString("01");
            string MultipleRateTypeMulti = System.Convert.ToString("04");
            string SalesChargeTypeAccountValue = System.Convert.ToString("71");
            string ConstT32 = System.Convert.ToString("34");
            string PayOutFrequencyM = System.Convert.ToString("01");
            string PayOutFrequencyQ = System.Convert.ToString("02");
            string PayOutFrequencyS = System.Convert.ToString("03");
            string PayOutFrequencyA = System.Convert.ToString("04");
            string CashRrd = System.Convert.ToString("01");
            string CheckRrd = System.Convert.ToString("02");
            string ConstT34 = System.Convert.ToString("34");
            string ConstTrsCst1 = System.Convert.ToString("300");
            string ConstTswCst = System.Convert.ToString("341");
            string ConstTnca1 = System.Convert.ToString("301");
            string ConstTncw1 = System.Convert.ToString("340");
            string ConstFmoff1 = System.Convert.ToString("701");
            string ConstFmoffFull = System.Convert.ToString("700");
            string ConstDush1 = System.Convert.ToString("3401");
            string ConstDusw2 = System.Convert.ToString("3402");
            string ConstDusw3 = System.Convert.ToString("3403");
            string ConstTuls = System.Convert.ToString("131");
            string ConstTols = System.Convert.ToString("137");
            string ConstCpl = System.Convert.ToString("520");
            string ConstCld = System.Convert.ToString("530");
            string ConstFmoffULSurr = System.Convert.ToString("700");
            string ConstFmoffULNwd = System.Convert.ToString("701");
            string YearsMinusMthsCy = System.Convert.ToString("01");
            string YearsMinusMthsCm = System.Convert.ToString("02");
            string CalcCoiCm = System.Convert.ToString("01");
            string CalcCoiCr = System.Convert.ToString("02");
            string CalcCoiIc = System.Convert.ToString("03");
            string DbsFl = System.Convert.ToString("01");
            string ConstDbica = System.Convert.ToString("02");
            string DbOptionCode01 = System.Convert.ToString("01");
            string DbOptionCode02 = System.Convert.ToString("02");
            string DbOptionCode03 = System.Convert.ToString("03");
            string DbOptionCode04 = System.Convert.ToString("04");
            string DbOptionCode05 = System.Convert.ToString("05");
            string SvcChgCmPrem = System.Convert.ToString("01");
            string SvcChgMxFv = System.Convert.ToString("02");
            string SvcChgCo = System.Convert.ToString("03");
            string SvcChgCoExpY1 = System.Convert.ToString("04");
            string SvcChgDeathB = System.Convert.ToString("22");
            string SvcChgLoan = System.Convert.ToString("34");
            string CntrctClTh1 = System.Convert.ToString("75");
            string CntrctClTh2 = System.Convert.ToString("76");
            string CntrctClTh3 = System.Convert.ToString("77");
            string CntrctClTh4 = System.Convert.ToString("78");
            string CommonChargeAmount = System.Convert.ToString("08");
            string InterestRateNaic = System.Convert.ToString("80");
            string MvDirection01 = System.Convert.ToString("01");
            string MvDirection02 = System.Convert.ToString("02");
            int IntThree = AsHelper.ToInt(3);
            int IntOne = AsHelper.ToInt(1);
            int IntTwo = AsHelper.ToInt(2);
            // Both year arguments passed to the callees come from AvMod, so they are 0 here.
            int VarAmvYr = AvMod;
            int VarStMthYr = AvMod;
            // Month index that picks this month's entry out of each per-month array below: death
            // benefit option, indexed percentage and fund value interest rate.
            int VarIlluMon = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            Dictionary<string,object> InputArraysCollection = (Dictionary<string,object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
            System.Collections.Generic.List<string> DeathBenefitOptionArray = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));DeathBenefitOptionArray.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
            // The list actually used is the one stored under DeathBenefitOptionArrayKey; the
            // explicit cast throws InvalidCastException if that entry holds another type.
            DeathBenefitOptionArray = (System.Collections.Generic.List<string>)AsHelper.ItemAtIndex(InputArraysCollection, "DeathBenefitOptionArrayKey");
            // Option codes are compared as ordinal strings, so only the exact two-character codes
            // match the DbOptionCode constants.
            string DeathBenefitOption = System.Convert.ToString(AsHelper.ItemAtIndex(DeathBenefitOptionArray, VarIlluMon));
            // Option 05 never refreshes policy COI here; other options do so only when
            // PreTestDumpOutKey is above zero, passing the month's own option and zero years.
            if((DeathBenefitOption != DbOptionCode05))
            {double VarPreTestDumpOut = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PreTestDumpOutKey"));
            if((VarPreTestDumpOut > AsHelper.ToDouble(0)))
            {ScenarioDataCollection = Function_ULIllustrationCalcPolicyCOI.Execute(illusCtx, ScenarioDataCollection, DeathBenefitOption, AsHelper.ToInt(VarAmvYr), AsHelper.ToInt(VarStMthYr));
            }
            }double VarFaceAmtTestNCPIPct = AsHelper.ToDouble(0);
            // The face-amount test percentage starts at 0, and only option 02 takes it from this
            // month's indexed percentage; options 03 and 04 derive it after the first pass.
            if((DeathBenefitOption == DbOptionCode02))
            {System.Collections.Generic.List<System.Nullable<double>> DeathBenefitIndexedPctArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));DeathBenefitIndexedPctArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0), AsHelper.ToInt(0)));
            DeathBenefitIndexedPctArray = (System.Collections.Generic.List<System.Nullable<double>>)AsHelper.ItemAtIndex(InputArraysCollection, "DeathBenefitIndexedPctArrayKey");
            VarFaceAmtTestNCPIPct = AsHelper.ToDouble(AsHelper.ItemAtIndex(DeathBenefitIndexedPctArray, VarIlluMon));
            }ScenarioDataCollection = Function_ULIllustrationRunMaxDepositLogic.Execute(illusCtx, ScenarioDataCollection, OutputArraysCollection, AsHelper.ToInt(VarAmvYr), VarFaceAmtTestNCPIPct);
            if((DeathBenefitOption == DbOptionCode03) || (DeathBenefitOption == DbOptionCode04))
            {double VarMaxPremTotal = (AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "MaxDepositKey")));
            // A zero or negative first-pass maximum skips the recalculation and is later floored
            // to 0.
            if((VarMaxPremTotal > 0))
            {if((DeathBenefitOption == DbOptionCode03))
            {double VarBaseFaceAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
            // For option 03 the percentage is the first-pass maximum over the face amount, e.g.
            // 12000 / 500000 = 0.024.
            VarFaceAmtTestNCPIPct = VarMaxPremTotal / VarBaseFaceAmt;
            }if((DeathBenefitOption == DbOptionCode04))
            {double VarBaseFaceAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
            double VarTotalBenCost = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "UnroundedTotalBenCostKey"));
            double VarFundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
            System.Collections.Generic.List<System.Nullable<double>> FundValueInterestRateArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));FundValueInterestRateArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(ZERO), AsHelper.ToInt(0)));
            FundValueInterestRateArray = (System.Collections.Generic.List<System.Nullable<double>>)AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueInterestRateArrayKey");
            double VarFundValueInterestRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(FundValueInterestRateArray, VarIlluMon));
            // Fund value grown by one step at this month's rate, e.g. 20000 at 0.004 becomes
            // 20080.
            double VarProjectedFundValue = VarFundValue * (ONE + VarFundValueInterestRate);
            // The projected fund value is written in only for the NCPI calculation; FundValueKey
            // and PolicyNCPIKey are both put back right after, while NCPIKey keeps the new result.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", (object)VarProjectedFundValue);
            double VarPolNcpiSave = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyNCPIKey"));
            // Must run between the temporary write and the restores so that it sees the projected
            // fund value.
            ScenarioDataCollection = Function_ULIllustrationCalcPolicyNCPI.Execute(illusCtx, VarIlluMon, ScenarioDataCollection);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", (object)VarFundValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyNCPIKey", (object)VarPolNcpiSave);
            double VarMoNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NCPIKey"));
            // Option 04 nets the benefit cost and this month's NCPI out of the maximum before
            // dividing by face, e.g. (12000 - 800 - 200) / 500000 = 0.022.
            VarFaceAmtTestNCPIPct = (VarMaxPremTotal - VarTotalBenCost - VarMoNCPI) / VarBaseFaceAmt;
            }ScenarioDataCollection = Function_ULIllustrationRunMaxDepositLogic.Execute(illusCtx, ScenarioDataCollection, OutputArraysCollection, AsHelper.ToInt(VarAmvYr), VarFaceAmtTestNCPIPct);
            }
            }double VarProductReferenceInterestRate = (AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "MaxDepositKey")));
            // Negative amounts become 0, then the value is rounded to two decimals and stored
            // back, so later readers of MaxDepositKey see the adjusted figure.
            VarProductReferenceInterestRate = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(ZERO, VarProductReferenceInterestRate), 2));
            AsHelper.CollectionSetValue(ScenarioDataCollection, "MaxDepositKey", (object)VarProductReferenceInterestRate);
            double VarServiceAccount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
            // The service account is taken off, again floored at 0, and the result is cut to whole
            // units, e.g. 12000.40 - 500 = 11500.40 becomes 11500.
            double VarSurBenefitRate = AsHelper.MaxOf(ZERO, VarProductReferenceInterestRate - VarServiceAccount);
            VarSurBenefitRate = AsHelper.TruncateNumber(VarSurBenefitRate, 0);
            // The monthly amount is the yearly amount over 12, cut to whole cents, e.g. 11500
            // gives 95833.33 hundredths, cut to 95833, so 958.33.
            double VarMonthlyMaxDeposit = 0.01 * AsHelper.TruncateNumber((100 * VarSurBenefitRate / 12), 0);
            // Both outputs are written into the dictionary that is also returned.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyMaxDepositKey", (object)VarSurBenefitRate);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "MonthlyMaxDepositKey", (object)VarMonthlyMaxDeposit);
            return ScenarioDataCollection;
        }
    }
}
