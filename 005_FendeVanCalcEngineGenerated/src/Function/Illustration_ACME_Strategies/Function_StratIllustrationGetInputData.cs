/*
 * Collects the inputs for a strategy illustration into one string-keyed dictionary that the caller
 * passes in and gets back. Scalar values are read from the policy through an IPolicyTool resolved
 * from the Ninject kernel, and the start date and request GUID come from the request object; each
 * value is written under its own "…Key" entry. The illustration horizon is worked out from
 * YearsToIllustrate and the effective issue age, and it sets the size of the per-year duration and
 * attained-age lists and of every yearly series parsed from comma-separated policy fields. Some of
 * those series are combined element by element before they are stored. The finished dictionary
 * then goes to the transaction-data step, and the asset-allocation step's result is stored under
 * its own key, so both receive every entry written above.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using FendeVan.Engine.Library;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.CalcEngine.Generated.Function;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies
{
    public static class Function_StratIllustrationGetInputData
    {

        /// <summary>
        /// Resolved once, when the class is first used, and then shared by every call to Execute.
        /// The policy tool, by contrast, is fetched again from the kernel for each field read
        /// below.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Fills StratIllustrationInputDataCollection in place through CollectionSetValue and
        /// returns it, using the reference that Function_StratIllustrationGetIllusTxnData hands
        /// back. Policy values come from illusCtx.Policy. IllustrationRequestObject is untyped, so
        /// its StartDate and IllustrationRequestGUID are read by property name.
        /// </summary>
        public static Dictionary<String, Object> Execute(IllustrationContext illusCtx, Dictionary<String, Object> StratIllustrationInputDataCollection, Object IllustrationRequestObject)
        {
            double EffIssueAgeMax = AsHelper.ToDouble(999999999999L);
            int ZERO_INDEX = AsHelper.ToInt(1);
            double Present_Time = AsHelper.ToDouble(1);
            double ZERO_INT = AsHelper.ToDouble(0);
            int ZERO = AsHelper.ToInt(0);
            int NEGATIVE_ONE_INT = AsHelper.ToInt(-1);
            double NEGATIVE_ONE = AsHelper.ToDouble((-1));
            String CHECKED_LIST_LOOKUP = Convert.ToString("CHECKED");
            String UNCHECKED_LIST_LOOKUP = Convert.ToString("UNCHECKED");
            bool TRUE = AsHelper.ToBool(true);
            bool FALSE = AsHelper.ToBool(false);
            String PREMIUM_MODE_SINGLE = Convert.ToString("01");
            String PREMIUM_MODE_NO_EXIST = Convert.ToString("00");
            int ACTUAL_ZERO_INDEX = AsHelper.ToInt(1);
            int BLAH_ZERO_INDEX = AsHelper.ToInt(0);
            String TAXABLE_RESULT_NA = Convert.ToString("NA");
            double PI_REAL_CONSTANT = AsHelper.ToDouble(3.141592);
            int EFF_ISSUE_AGE = AsHelper.ToInt(2);
            string PolicyGUID;
            PolicyGUID = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
            string ProductShortName;
            ProductShortName = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
            // Values read from the policy are stored under key names that do not always match the
            // field names, for example "FundPremiumsFromInvestments" versus
            // "FundPremiumsFromInvestmentKey". Whoever renames a key must also update every reader
            // of the dictionary.
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "ProductShortNameKey", ProductShortName);
            DateTime? IllustrationStartDate;
            // StartDate is read from the request by name and converted into a nullable DateTime.
            // The result is stored as is, even if it is null.
            IllustrationStartDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(IllustrationRequestObject, "StartDate"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "IllustrationStartDateKey", IllustrationStartDate);
            string IllustrationRequestGUID;
            IllustrationRequestGUID = Convert.ToString(AsHelper.GetProperty(IllustrationRequestObject, "IllustrationRequestGUID"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "IllustrationRequestGUIDKey", IllustrationRequestGUID);
            int EffIssueAge;
            EffIssueAge = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "EffIssueAge"));
            int YearsToIllustrate_Age;
            // The horizon is capped so the illustration ends at attained age 100. For example,
            // with an effective issue age of 45 this value is 55.
            YearsToIllustrate_Age = 100 - EffIssueAge;
            int YearsToIllustrate;
            YearsToIllustrate = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "YearsToIllustrate"));
            // A requested horizon below the age cap is shortened by one year. A request at or
            // above the cap is not shortened and is cut to the cap instead. With a cap of 55: a
            // request of 20 gives 19, a request of 55 stays 55, and a request of 60 becomes 55.
            if(YearsToIllustrate < YearsToIllustrate_Age) {
                YearsToIllustrate -= 1;
            }
            // From here on, YearsToIllustrate is the length used for every yearly list and for
            // each CSV parse. It must be settled before any of them is built.
            YearsToIllustrate = AsHelper.MinOf(YearsToIllustrate, YearsToIllustrate_Age);
            // Starts as YearsToIllustrate zero entries, and the loop then overwrites each one. The
            // list ends up holding policy years counted from 1.
            List<int?> YearDurationYearlyArray = new List<int?>(AsHelper.ToInt(YearsToIllustrate));
            YearDurationYearlyArray.AddRange(System.Linq.Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(YearsToIllustrate)));
            // Index i stores i + 1, so three years give [1, 2, 3]. Later steps that need 1-based
            // policy years read this list.
            for (int i_YearDurationYearlyArray = 0; i_YearDurationYearlyArray < YearsToIllustrate; i_YearDurationYearlyArray += 1)
            {
                int PolYr_YearDurationYearlyArray;
                PolYr_YearDurationYearlyArray = i_YearDurationYearlyArray;
                int PolYr_NonZeroIndex_YearDurationYearlyArray;
                PolYr_NonZeroIndex_YearDurationYearlyArray = PolYr_YearDurationYearlyArray + 1;
                YearDurationYearlyArray[PolYr_YearDurationYearlyArray] = PolYr_NonZeroIndex_YearDurationYearlyArray;
            }
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "YearsToIllustrateKey", YearsToIllustrate);
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "YearDurationYearlyArrayKey", YearDurationYearlyArray);
            List<int?> AttainedAgeYearlyArray = new List<int?>(AsHelper.ToInt(YearsToIllustrate));
            AttainedAgeYearlyArray.AddRange(System.Linq.Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(YearsToIllustrate)));
            // The list is trimmed or extended to the length of the duration list, which was built
            // with the same count. Each index in the loop below therefore has a matching duration.
            AsHelper.Resize<int?>(ref AttainedAgeYearlyArray, AsHelper.GetMinLength(new System.Collections.IList[] { YearDurationYearlyArray }));
            for (int idx_z_ast = 0; idx_z_ast < AttainedAgeYearlyArray.Count; idx_z_ast += 1)
            {
                // Attained age is the effective issue age plus the policy year. An issue age of 45
                // with durations [1, 2, 3] gives [46, 47, 48].
                AttainedAgeYearlyArray[idx_z_ast] = new int?(EffIssueAge + YearDurationYearlyArray[idx_z_ast].Value);
            }
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "AttainedAgeYearlyArrayKey", AttainedAgeYearlyArray);
            int IllustrationYearsLoop;
            // The loop count defaults to the full horizon. It is stored separately so that debug
            // mode can change how many years are run without changing the length of any list.
            IllustrationYearsLoop = YearsToIllustrate;
            int DebugMode;
            DebugMode = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "DebugMode"));
            // When DebugMode is 1, KillYear replaces the loop count, while every list keeps the
            // length YearsToIllustrate. KillYear is not checked against the horizon here.
            if(DebugMode == AsHelper.ToInt(1)) {
                IllustrationYearsLoop = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "KillYear"));
            }
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "IllustrationYearsLoopDurationKey", IllustrationYearsLoop);
            string PremiumMode;
            PremiumMode = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "PremiumMode"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "PremiumModeKey", PremiumMode);
            string ProductType;
            ProductType = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductType"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "ProductTypeKey", ProductType);
            string StrategyType;
            StrategyType = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "StrategyType"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "StrategyTypeKey", StrategyType);
            string FundPremiumsFromInvestment;
            // The policy field name ends in "Investments" but is stored under
            // "FundPremiumsFromInvestmentKey".
            FundPremiumsFromInvestment = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "FundPremiumsFromInvestments"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "FundPremiumsFromInvestmentKey", FundPremiumsFromInvestment);
            string OwnershipType;
            OwnershipType = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "OwnershipType"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "OwnershipTypeKey", OwnershipType);
            double InitialInvestmentBalance;
            InitialInvestmentBalance = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "InitialInvestmentBalance"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "InitialInvestmentBalanceKey", InitialInvestmentBalance);
            double CapitalGainsInclusionRatio;
            CapitalGainsInclusionRatio = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "CapitalGainsInclusionRatio"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "CapitalGainsInclusionRatioKey", CapitalGainsInclusionRatio);
            double AnnualPortfolioTurnoverRate;
            // The field "AnnualPortfolioTurnover" is stored under
            // "AnnualPortfolioTurnoverRateKey".
            AnnualPortfolioTurnoverRate = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "AnnualPortfolioTurnover"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "AnnualPortfolioTurnoverRateKey", AnnualPortfolioTurnoverRate);
            double InitialCDA;
            InitialCDA = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "InitialCDA"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "InitialCDAKey", InitialCDA);
            double InitialRDTOH;
            InitialRDTOH = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "InitialRDTOH"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "InitialRDTOHKey", InitialRDTOH);
            double InitialACB;
            InitialACB = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "InitialACB"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "InitialACBKey", InitialACB);
            double CSVCollateralPercentage;
            CSVCollateralPercentage = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "CSVCollateralPercentage"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "CSVCollateralPercentageKey", CSVCollateralPercentage);
            int MaxCollateralYear;
            // The policy supplies an age, and the next two lines turn it into a policy year that
            // does not run past the loop count.
            MaxCollateralYear = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "MaxCollateralAge"));
            // The age becomes a year count since issue. For example, a maximum age of 90 with an
            // issue age of 45 gives 45. The result is negative if the issue age is above the
            // maximum age.
            MaxCollateralYear = MaxCollateralYear - EffIssueAge;
            // The result is capped at IllustrationYearsLoop, so in debug mode it follows KillYear.
            // A loop of 55 leaves 45 unchanged, while a KillYear of 10 makes it 10.
            MaxCollateralYear = AsHelper.MinOf(MaxCollateralYear, IllustrationYearsLoop);
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "MaxCollateralYearKey", MaxCollateralYear);
            double GuaranteedInterestFee;
            GuaranteedInterestFee = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "GuaranteedInterestFee"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "GuaranteedInterestFeeKey", GuaranteedInterestFee);
            string DeductLoanInterest;
            DeductLoanInterest = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "DeductLoanInterest"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "DeductLoanInterestKey", DeductLoanInterest);
            string DeductNCPI;
            DeductNCPI = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "DeductNCPI"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "DeductNCPIKey", DeductNCPI);
            double SettlementAmt;
            SettlementAmt = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "SettlementAmt"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "SettlementAmtKey", SettlementAmt);
            double SettlementFirstAmt;
            SettlementFirstAmt = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "SettlementFirstAmt"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "SettlementFirstAmtKey", SettlementFirstAmt);
            double CostPctOnFirstAmt;
            CostPctOnFirstAmt = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "CostPctOnFirstAmt"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "CostPctOnFirstAmtKey", CostPctOnFirstAmt);
            double CostPctOnBalance;
            CostPctOnBalance = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "CostPctOnBalance"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "CostPctOnBalanceKey", CostPctOnBalance);
            string BorrowingType;
            BorrowingType = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "BorrowingType"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "BorrowingTypeKey", BorrowingType);
            string CompanyType;
            CompanyType = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "CompanyType"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "CompanyTypeKey", CompanyType);
            double InitialAlteranteInvestmentBalance;
            // The key is spelled "InitialAlteranteInvestmentBalanceKey", unlike the field it comes
            // from. Readers of the dictionary must use this exact spelling.
            InitialAlteranteInvestmentBalance = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "InitialAlternateInvestmentBalance"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "InitialAlteranteInvestmentBalanceKey", InitialAlteranteInvestmentBalance);
            double LoanInterestRateSpread;
            LoanInterestRateSpread = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "LoanInterestRateSpread"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "LoanInterestRateSpreadKey", LoanInterestRateSpread);
            double GuaranteeInterestRate;
            // This reads the same "GuaranteedInterestFee" policy field as above, so
            // "GuaranteeInterestRateKey" and "GuaranteedInterestFeeKey" hold the same value.
            GuaranteeInterestRate = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "GuaranteedInterestFee"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "GuaranteeInterestRateKey", GuaranteeInterestRate);
            String ServiceAccountArrayCSV;
            // Each yearly series below follows one pattern. A comma-separated string is read from
            // a "ProductResult_…" policy field, an empty list is created, and the list is passed
            // by ref with YearsToIllustrate to Function_FillArrayFromCommaSeparatedValues, which
            // decides its contents and length.
            ServiceAccountArrayCSV = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductResult_ServiceAccountArray"));
            // The list is created with no elements; the repeat count of 0 adds nothing. Its
            // contents come entirely from the fill call.
            List<double?> ServiceAccountArray = new List<double?>(AsHelper.ToInt(0));
            ServiceAccountArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_INT), AsHelper.ToInt(0)));
            String ServiceAccountArrayErrorCode;
            // The list is passed by ref, so the fill function may replace the list object as well
            // as change its contents. The value stored afterwards is whatever that call leaves in
            // the variable.
            ServiceAccountArrayErrorCode = Function_FillArrayFromCommaSeparatedValues.Execute(illusCtx, ServiceAccountArrayCSV, YearsToIllustrate, ref ServiceAccountArray);
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "ServiceAccountArrayKey", ServiceAccountArray);
            String DepositsAmountArrayCSV;
            DepositsAmountArrayCSV = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductResult_DepositsAmountArray"));
            List<double?> DepositsAmountArray = new List<double?>(AsHelper.ToInt(0));
            DepositsAmountArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_INT), AsHelper.ToInt(0)));
            ServiceAccountArrayErrorCode = Function_FillArrayFromCommaSeparatedValues.Execute(illusCtx, DepositsAmountArrayCSV, YearsToIllustrate, ref DepositsAmountArray);
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "DepositsAmountArrayKey", DepositsAmountArray);
            String PositivePremiumOutlayCSV;
            PositivePremiumOutlayCSV = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductResult_PositivePremiumOutlay"));
            List<double?> PositivePremiumOutlayArray = new List<double?>(AsHelper.ToInt(0));
            PositivePremiumOutlayArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_INT), AsHelper.ToInt(0)));
            ServiceAccountArrayErrorCode = Function_FillArrayFromCommaSeparatedValues.Execute(illusCtx, PositivePremiumOutlayCSV, YearsToIllustrate, ref PositivePremiumOutlayArray);
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "PositivePremiumOutlayArrayKey", PositivePremiumOutlayArray);
            String PreTaxWithdrawalCSV;
            PreTaxWithdrawalCSV = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductResult_PreTaxWithdrawalArray"));
            List<double?> PreTaxWithdrawalArray = new List<double?>(AsHelper.ToInt(0));
            PreTaxWithdrawalArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_INT), AsHelper.ToInt(0)));
            // The withdrawal series is not stored yet. It is first combined with the loan series
            // below.
            ServiceAccountArrayErrorCode = Function_FillArrayFromCommaSeparatedValues.Execute(illusCtx, PreTaxWithdrawalCSV, YearsToIllustrate, ref PreTaxWithdrawalArray);
            String PreTaxLoanCSV;
            PreTaxLoanCSV = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductResult_PreTaxLoanArray"));
            List<double?> PreTaxLoanArray = new List<double?>(AsHelper.ToInt(0));
            PreTaxLoanArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_INT), AsHelper.ToInt(0)));
            // The loan series is never stored on its own. Only its sum with the withdrawals
            // reaches the dictionary.
            ServiceAccountArrayErrorCode = Function_FillArrayFromCommaSeparatedValues.Execute(illusCtx, PreTaxLoanCSV, YearsToIllustrate, ref PreTaxLoanArray);
            // The withdrawal list is resized to the shorter of the two series so that the loop
            // never indexes past the end of either. Any extra years in the longer series are
            // dropped from the sum.
            AsHelper.Resize<double?>(ref PreTaxWithdrawalArray, AsHelper.GetMinLength(new System.Collections.IList[] { PreTaxWithdrawalArray, PreTaxLoanArray }));
            for (int idx_z_sum = 0; idx_z_sum < PreTaxWithdrawalArray.Count; idx_z_sum += 1)
            {
                // The two lists are summed in place, year by year. Withdrawals of [1000, 0] and
                // loans of [0, 500] give [1000, 500]. Reading .Value throws
                // InvalidOperationException if either list holds a null at that index.
                PreTaxWithdrawalArray[idx_z_sum] = new double?(PreTaxWithdrawalArray[idx_z_sum].Value + PreTaxLoanArray[idx_z_sum].Value);
            }
            // The "PreTaxWithdrawalArrayKey" entry therefore holds withdrawals plus loans, not
            // withdrawals alone.
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "PreTaxWithdrawalArrayKey", PreTaxWithdrawalArray);
            String TaxablePortionOfWithdrawalCSV;
            TaxablePortionOfWithdrawalCSV = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductResult_TaxablePortionOfWithdrawalArray"));
            List<double?> TaxablePortionOfWithdrawalArray = new List<double?>(AsHelper.ToInt(0));
            TaxablePortionOfWithdrawalArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_INT), AsHelper.ToInt(0)));
            ServiceAccountArrayErrorCode = Function_FillArrayFromCommaSeparatedValues.Execute(illusCtx, TaxablePortionOfWithdrawalCSV, YearsToIllustrate, ref TaxablePortionOfWithdrawalArray);
            String TaxablePortionOfLoanCSV;
            TaxablePortionOfLoanCSV = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductResult_TaxablePortionOfLoanArray"));
            List<double?> TaxablePortionOfLoanArray = new List<double?>(AsHelper.ToInt(0));
            TaxablePortionOfLoanArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_INT), AsHelper.ToInt(0)));
            ServiceAccountArrayErrorCode = Function_FillArrayFromCommaSeparatedValues.Execute(illusCtx, TaxablePortionOfLoanCSV, YearsToIllustrate, ref TaxablePortionOfLoanArray);
            // This repeats the withdrawal-plus-loan combination for the taxable portions. The
            // length is the shorter of the two series, and the sum is stored under the withdrawal
            // key.
            AsHelper.Resize<double?>(ref TaxablePortionOfWithdrawalArray, AsHelper.GetMinLength(new System.Collections.IList[] { TaxablePortionOfWithdrawalArray, TaxablePortionOfLoanArray }));
            for (int idx_z_sum = 0; idx_z_sum < TaxablePortionOfWithdrawalArray.Count; idx_z_sum += 1)
            {
                // Element-wise sum. A taxable withdrawal of 200 and a taxable loan of 50 in the
                // same year give 250.
                TaxablePortionOfWithdrawalArray[idx_z_sum] = new double?(TaxablePortionOfWithdrawalArray[idx_z_sum].Value + TaxablePortionOfLoanArray[idx_z_sum].Value);
            }
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "TaxablePortionOfWithdrawalArrayKey", TaxablePortionOfWithdrawalArray);
            String TaxablePortionOfCSVCSV;
            TaxablePortionOfCSVCSV = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductResult_TaxablePortionOfCSVArray"));
            List<double?> TaxablePortionOfCSVArray = new List<double?>(AsHelper.ToInt(0));
            TaxablePortionOfCSVArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_INT), AsHelper.ToInt(0)));
            ServiceAccountArrayErrorCode = Function_FillArrayFromCommaSeparatedValues.Execute(illusCtx, TaxablePortionOfCSVCSV, YearsToIllustrate, ref TaxablePortionOfCSVArray);
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "TaxablePortionOfCSVArrayKey", TaxablePortionOfCSVArray);
            String PolicyCashValueCSV;
            // The policy's "ProductResult_CashSurrenderValueArray" is stored as the policy cash
            // value. "CashSurrenderValueArrayKey" is filled further down with a value net of the
            // service account.
            PolicyCashValueCSV = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductResult_CashSurrenderValueArray"));
            List<double?> PolicyCashValueArray = new List<double?>(AsHelper.ToInt(0));
            PolicyCashValueArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_INT), AsHelper.ToInt(0)));
            ServiceAccountArrayErrorCode = Function_FillArrayFromCommaSeparatedValues.Execute(illusCtx, PolicyCashValueCSV, YearsToIllustrate, ref PolicyCashValueArray);
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "PolicyCashValueArrayKey", PolicyCashValueArray);
            String NCPI_CSV;
            NCPI_CSV = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductResult_NCPIArray"));
            List<double?> NCPI_Array = new List<double?>(AsHelper.ToInt(0));
            NCPI_Array.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_INT), AsHelper.ToInt(0)));
            ServiceAccountArrayErrorCode = Function_FillArrayFromCommaSeparatedValues.Execute(illusCtx, NCPI_CSV, YearsToIllustrate, ref NCPI_Array);
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "NCPIArrayKey", NCPI_Array);
            String DeathBenefitCSV;
            DeathBenefitCSV = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductResult_DeathBenefitArray"));
            List<double?> DeathBenefitArray = new List<double?>(AsHelper.ToInt(0));
            DeathBenefitArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_INT), AsHelper.ToInt(0)));
            ServiceAccountArrayErrorCode = Function_FillArrayFromCommaSeparatedValues.Execute(illusCtx, DeathBenefitCSV, YearsToIllustrate, ref DeathBenefitArray);
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "DeathBenefitArrayKey", DeathBenefitArray);
            String ServiceAccountInterestEarnedCSV;
            ServiceAccountInterestEarnedCSV = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductResult_ServiceAccountInterestEarnedArray"));
            List<double?> ServiceAccountInterestEarnedArray = new List<double?>(AsHelper.ToInt(0));
            ServiceAccountInterestEarnedArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_INT), AsHelper.ToInt(0)));
            ServiceAccountArrayErrorCode = Function_FillArrayFromCommaSeparatedValues.Execute(illusCtx, ServiceAccountInterestEarnedCSV, YearsToIllustrate, ref ServiceAccountInterestEarnedArray);
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "ServiceAccountInterestEarnedArrayKey", ServiceAccountInterestEarnedArray);
            String AdjustedCostBasisCSV;
            AdjustedCostBasisCSV = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductResult_AdjustedCostBasisArray"));
            List<double?> AdjustedCostBasisArray = new List<double?>(AsHelper.ToInt(0));
            AdjustedCostBasisArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_INT), AsHelper.ToInt(0)));
            ServiceAccountArrayErrorCode = Function_FillArrayFromCommaSeparatedValues.Execute(illusCtx, AdjustedCostBasisCSV, YearsToIllustrate, ref AdjustedCostBasisArray);
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "AdjustedCostBasisArrayKey", AdjustedCostBasisArray);
            String CDACreditCSV;
            CDACreditCSV = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductResult_CDACreditArray"));
            List<double?> CDACreditArray = new List<double?>(AsHelper.ToInt(0));
            CDACreditArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_INT), AsHelper.ToInt(0)));
            ServiceAccountArrayErrorCode = Function_FillArrayFromCommaSeparatedValues.Execute(illusCtx, CDACreditCSV, YearsToIllustrate, ref CDACreditArray);
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "CDACreditArrayKey", CDACreditArray);
            // This list is built here rather than parsed. Its length comes from the resize below,
            // which must run after both source series are filled.
            List<double?> CashSurrenderValueArray = new List<double?>(AsHelper.ToInt(0));
            CashSurrenderValueArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO_INT), AsHelper.ToInt(0)));
            // The length is the shorter of the policy cash value and service account series, so
            // both can be indexed safely in the loop.
            AsHelper.Resize<double?>(ref CashSurrenderValueArray, AsHelper.GetMinLength(new System.Collections.IList[] { PolicyCashValueArray, ServiceAccountArray }));
            for (int idx_z_sub = 0; idx_z_sub < CashSurrenderValueArray.Count; idx_z_sub += 1)
            {
                // Cash surrender value is policy cash value minus service account, year by year.
                // For example, 10000 minus 1500 gives 8500. As with the sums, a null at any index
                // makes .Value throw.
                CashSurrenderValueArray[idx_z_sub] = new double?(PolicyCashValueArray[idx_z_sub].Value) - new double?(ServiceAccountArray[idx_z_sub].Value);
            }
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "CashSurrenderValueArrayKey", CashSurrenderValueArray);
            double PartIVTax;
            PartIVTax = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "PartIVTax"));
            // The single Part IV tax rate is repeated once for each illustrated year. A rate of
            // 0.3833 with a 3-year horizon gives three entries of 0.3833.
            List<double?> Part4TaxRateArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
            Part4TaxRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(PartIVTax), AsHelper.ToInt(YearsToIllustrate)));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "Part4TaxRateArrayKey", Part4TaxRateArray);
            double DividendRefundRate;
            DividendRefundRate = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "DividendRefundRate"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "DividendRefundRateKey", DividendRefundRate);
            double RDTOHCreditRate;
            RDTOHCreditRate = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "RDTOHCreditRate"));
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "RDTOHCreditRateKey", RDTOHCreditRate);
            // This runs only after every entry above is written, and the dictionary it returns
            // replaces the local reference. What gets returned and passed on below is that
            // returned dictionary.
            StratIllustrationInputDataCollection = Function_StratIllustrationGetIllusTxnData.Execute(illusCtx, StratIllustrationInputDataCollection);
            Dictionary<String, Object> AssetAllocationCollection = new Dictionary<String, Object>();
            // The empty dictionary created on the line above is replaced by this call's result.
            // The call receives the input collection as it stands after the transaction step.
            AssetAllocationCollection = Function_StratIllustrationGetAssetAllocationData.Execute(illusCtx, StratIllustrationInputDataCollection);
            // The asset-allocation result is nested as a single dictionary value, not merged key
            // by key into the input collection.
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "AssetAllocationCollectionKey", AssetAllocationCollection);
            return StratIllustrationInputDataCollection;
        }
    }
}
