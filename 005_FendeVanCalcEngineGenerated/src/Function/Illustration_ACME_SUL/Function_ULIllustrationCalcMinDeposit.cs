/*
 * Computes the minimum yearly and monthly deposits for the current illustration month and writes
 * them into the scenario dictionary. It gathers fees, fund value, loans, the loan interest rate,
 * guaranteed cash value and premium tax rate, then picks one of three bases. Option 05 uses a
 * one-year COI-plus-fees shortfall. Other options in illustration year one use a stored full-year
 * policy cost, and in later years they project a year of monthly charges and fund growth with
 * geometric accumulation factors. When the unrounded requirement is positive, two bases are
 * reduced by the service account, padded by 0.75 and rounded; otherwise both outputs are 0.
 * Options other than 05 refresh policy COI first, and the dictionary is replaced by that callee's
 * return value.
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

    public static class Function_ULIllustrationCalcMinDeposit
    {
        /// <summary>
        /// Helper resolved once from the Ninject kernel when the class is first used and shared by
        /// every call; every lookup, conversion, rounding and write below goes through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        public static System.Collections.Generic.Dictionary<string,object> Execute(IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string,object> ScenarioDataCollection)
        {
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
            // The month indexes the per-month arrays. The year selects the branch for options
            // other than 05, and a year below 1 leaves every basis at zero.
            int VarIlluMon = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            int VarIlluYear = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
            Dictionary<string,object> InputArraysCollection = (Dictionary<string,object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
            System.Collections.Generic.List<string> DeathBenefitOptionArray = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));DeathBenefitOptionArray.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
            DeathBenefitOptionArray = (System.Collections.Generic.List<string>)AsHelper.ItemAtIndex(InputArraysCollection, "DeathBenefitOptionArrayKey");
            // String code for this month; only DbOptionCode05 takes its own path, and every other
            // code shares the year-based path.
            string DeathBenefitOption = System.Convert.ToString(AsHelper.ItemAtIndex(DeathBenefitOptionArray, VarIlluMon));
            double VarProductModalPolicyFee = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ModalPolicyFeeKey"));
            // Annual policy fees are added whole in the option 05 sum and spread over months in
            // the later-year charge.
            double VarAnnualPolicyFees = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TotalPolicyFeeKey"));
            Dictionary<string,object> ulProductCalculationRulesMap = (Dictionary<string,object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
            // The modal factor from the product rules map converts total policy COI into the
            // per-month amount used for option 05.
            double VarModalFactor = AsHelper.ToDouble(AsHelper.ItemAtIndex(ulProductCalculationRulesMap, "ModalFactorFromMap"));
            double VarFundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
            double VarServiceAccount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
            double VarOutstandingLoans = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey"));
            System.Collections.Generic.List<System.Nullable<double>> LoanInterestRateArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));LoanInterestRateArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0), AsHelper.ToInt(0)));
            LoanInterestRateArray = (System.Collections.Generic.List<System.Nullable<double>>)AsHelper.ItemAtIndex(InputArraysCollection, "LoanInterestRateArrayKey");
            // This month's loan interest rate grows outstanding loans by one period before they
            // are compared with the guaranteed cash value.
            double VarLoanInterestRateValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(LoanInterestRateArray, VarIlluMon));
            double VarGuaranteedCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
            // Every basis is divided by one minus this rate to gross it up for premium tax, e.g.
            // 1000 at 0.02 becomes 1020.41.
            double VarPremiumTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxRateKey"));
            string VarDepositModalityVal = System.Convert.ToString(AsHelper.ItemAtIndex(InputArraysCollection, "DepositModalityKey"));
            // For options other than 05, policy COI is recomputed first, with code 05 and zero
            // years rather than the month's own option, so the COI keys read below reflect that
            // run.
            if((DeathBenefitOption != DbOptionCode05))
            {int VarAmvYr = AvMod;
            int VarStMthYr = AvMod;
            ScenarioDataCollection = Function_ULIllustrationCalcPolicyCOI.Execute(illusCtx, ScenarioDataCollection, DbOptionCode05, AsHelper.ToInt(VarAmvYr), AsHelper.ToInt(VarStMthYr));
            }double VarMonthlyMinimumDeposit = ZERO;
            double VarYearlyMinimumDeposit = ZERO;
            double VarMonLevCoi = ZERO;
            double VarUnroundedProductMonthlyMinimumDeposit = ZERO;
            double VarYearlyDepositBasis = ZERO;
            double VarCampaignYr1Surrender = ZERO;
            if((DeathBenefitOption == DbOptionCode05))
            {double VarTotalPolicyCoi = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "UnroundedTotalPolicyCOIKey"));
            // Level monthly COI is total COI times the modal factor, rounded to cents, then
            // annualised with fees added, e.g. 41.666 gives 41.67, which is 500.04 a year, plus 60
            // in fees is 560.04.
            VarMonLevCoi = AsHelper.ToDouble(AsHelper.Round(VarTotalPolicyCoi * VarModalFactor, 2));
            double VarAnnualCoiAndFees = VarMonLevCoi * 12 + VarAnnualPolicyFees;
            // Loan shortfall is loans plus one period of interest above the guaranteed cash value,
            // never negative, e.g. 10000 at 0.05 against 9800 gives 700.
            double VarScAdj = AsHelper.MaxOf(0, (VarOutstandingLoans * (ONE + VarLoanInterestRateValue)) - VarGuaranteedCSV);
            // Option 05 must cover a year of COI and fees plus the loan shortfall beyond the
            // current fund value; the same figure serves as both the yearly and the monthly basis.
            VarUnroundedProductMonthlyMinimumDeposit = (VarAnnualCoiAndFees - VarFundValue + VarScAdj) / (ONE - VarPremiumTaxRate);
            VarYearlyDepositBasis = VarUnroundedProductMonthlyMinimumDeposit;
            VarCampaignYr1Surrender = VarUnroundedProductMonthlyMinimumDeposit;
            }if((DeathBenefitOption != DbOptionCode05))
            {if((VarIlluYear == INT_ONE))
            {double VarPercFAvPazb = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NumYrsFullYearPolicyCostKey"));
            // In year one the basis is the value under NumYrsFullYearPolicyCostKey grossed up for
            // premium tax, and it is used for both outputs.
            VarUnroundedProductMonthlyMinimumDeposit = VarPercFAvPazb / (ONE - VarPremiumTaxRate);
            VarYearlyDepositBasis = VarUnroundedProductMonthlyMinimumDeposit;
            VarCampaignYr1Surrender = VarUnroundedProductMonthlyMinimumDeposit;
            }if((VarIlluYear > INT_ONE))
            {double VarTotalBaseBlendedCoiRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TotalBaseBlendedCOIRateKey"));
            double VarTotalPolicyCoi = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "UnroundedTotalPolicyCOIKey"));
            double VarBaseCoi = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "UnroundedTotalBaseCOIKey"));
            // Rider COI is whatever part of total policy COI is not base COI.
            double VarRiderCoi = VarTotalPolicyCoi - VarBaseCoi;
            // Monthly charge is one twelfth of base COI plus one twelfth of rider COI and fees,
            // the latter grown by one month of the blended rate.
            double VarTestV132C86FStComparativeMonthlyNpcPolicyFeePlusAddlCoiRider = VarBaseCoi / 12 + (VarRiderCoi + VarAnnualPolicyFees) / 12 * (ONE + VarTotalBaseBlendedCoiRate / 12);
            System.Collections.Generic.List<System.Nullable<double>> FundValueInterestRateArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));FundValueInterestRateArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(ZERO), AsHelper.ToInt(0)));
            FundValueInterestRateArray = (System.Collections.Generic.List<System.Nullable<double>>)AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueInterestRateArrayKey");
            double VarMonthlyFundValueInterestRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(FundValueInterestRateArray, VarIlluMon));
            // Positive rates are capped at zero, so only a zero or negative rate changes fund
            // growth, e.g. 0.04 gives 0 and -0.06 stays -0.06.
            double VarYearlyFundValueInterestRate = AsHelper.MinOf(VarMonthlyFundValueInterestRate, ZERO);
            // Converts that annual rate to a compounding monthly rate m, e.g. -0.12 gives
            // 0.88^(1/12) - 1, about -0.0106; a zero rate gives 0.
            double VarMonthlyRate = AsHelper.Pow(ONE + VarYearlyFundValueInterestRate, 0.08333333333333333) - ONE;
            // Per-month growth g combines the monthly fund rate with one twelfth of the blended
            // COI rate and is the ratio of the geometric series below.
            double VarMonthlyGrowthFactor = ((ONE + VarMonthlyRate) * (ONE + VarTotalBaseBlendedCoiRate / 12));
            // Accumulates twelve monthly charges as (1 + m) times (1 + g + ... + g^11). When g is
            // exactly 1 the closed form would divide zero by zero, so the plain 12(1 + m) is kept.
            double VarAccumFactor = 12 * (ONE + VarMonthlyRate);
            {if(!(VarMonthlyGrowthFactor == AsHelper.ToDouble(1))){VarAccumFactor = (ONE + VarMonthlyRate) * (ONE - AsHelper.Pow(VarMonthlyGrowthFactor, 12)) / (ONE - VarMonthlyGrowthFactor);}
            }double VarAnnualGrowthFactor = AsHelper.Pow(VarMonthlyGrowthFactor, 12);
            // The same series started at g instead of 1; with g exactly 1 each of the twelve terms
            // is 1, hence the default of 12.
            double VarDeferredAccumFactor = 12;
            {if(!(VarMonthlyGrowthFactor == AsHelper.ToDouble(1))){VarDeferredAccumFactor = VarMonthlyGrowthFactor * (ONE - AsHelper.Pow(VarMonthlyGrowthFactor, 12)) / (ONE - VarMonthlyGrowthFactor);}
            }double VarFundGrowthFactor = (ONE + VarYearlyFundValueInterestRate) * AsHelper.Pow((ONE + VarTotalBaseBlendedCoiRate / 12), 12);
            // The same floored loan shortfall as the option 05 path, e.g. 10000 at 0.05 against
            // 9800 gives 700.
            double VarLoanAdj = AsHelper.MaxOf(0, (VarOutstandingLoans * (ONE + VarLoanInterestRateValue)) - VarGuaranteedCSV);
            // Required amount at year end: loan shortfall plus accumulated monthly charges minus
            // the grown fund value, grossed up for premium tax.
            VarUnroundedProductMonthlyMinimumDeposit = (VarLoanAdj - VarFundValue * VarFundGrowthFactor + VarTestV132C86FStComparativeMonthlyNpcPolicyFeePlusAddlCoiRider * VarAccumFactor) / (ONE - VarPremiumTaxRate);
            // The yearly basis discounts that year-end amount by g^12 back to the start of the
            // year.
            VarYearlyDepositBasis = VarUnroundedProductMonthlyMinimumDeposit / VarAnnualGrowthFactor;
            // The monthly basis treats it as twelve equal deposits under the deferred factor, so
            // with g = 1 the basis equals the unrounded amount.
            VarCampaignYr1Surrender = VarUnroundedProductMonthlyMinimumDeposit * 12 / VarDeferredAccumFactor;
            }}VarMonthlyMinimumDeposit = ZERO;
            VarYearlyMinimumDeposit = ZERO;
            // Only a positive unrounded requirement yields deposits; zero or negative leaves both
            // outputs at 0.
            if((VarUnroundedProductMonthlyMinimumDeposit > ZERO))
            {VarYearlyMinimumDeposit = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(ZERO, VarYearlyDepositBasis - VarServiceAccount + 0.75), 0));
            VarMonthlyMinimumDeposit = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(ZERO, VarCampaignYr1Surrender - VarServiceAccount + 0.75), 0));
            // The monthly figure is the whole-unit annual amount over 12, rounded to cents, e.g.
            // 1201 gives 100.08.
            VarMonthlyMinimumDeposit = AsHelper.ToDouble(AsHelper.Round((VarMonthlyMinimumDeposit / 12), 2));
            }AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyMinDepositKey", (object)VarYearlyMinimumDeposit);
            // Both outputs go into the same dictionary that is returned to the caller.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "MonthlyMinDepositKey", (object)VarMonthlyMinimumDeposit);
            return ScenarioDataCollection;
        }
    }
}
