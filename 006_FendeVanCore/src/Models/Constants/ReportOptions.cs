/*
 * Names of report sections and options; each value is spelled exactly as its constant name, so
 * nameof on a member yields the same string.
 */
namespace FendeVan.Core.Models.Constants
{
    public static class ReportOptions
    {
        /// <summary>
        /// Front-matter and body section keys, in the order they are declared here.
        /// </summary>
        public const string CoverPage = "CoverPage";
        public const string BusinessCardInformation = "BusinessCardInformation";
        public const string MarketingPage = "MarketingPage";
        public const string PlanDescription = "PlanDescription";
        public const string CoverageAndPremiumSummary = "CoverageAndPremiumSummary";
        public const string PlanSummary = "PlanSummary";
        public const string CoverageDetails = "CoverageDetails";
        /// <summary>
        /// TaxDetailsWithCDACredit is a separate key from TaxDetails, and CDACredit further down is
        /// a third, distinct key.
        /// </summary>
        public const string TaxDetails = "TaxDetails";
        public const string TaxDetailsWithCDACredit = "TaxDetailsWithCDACredit";
        public const string InternalRateOfReturn = "InternalRateOfReturn";
        public const string ImportantIllustrationNotes = "ImportantIllustrationNotes";
        public const string UnderwritingRequirements = "UnderwritingRequirements";
        public const string CommissionSummary = "CommissionSummary";
        /// <summary>
        /// Three series switches whose names match the Investment, Income and Estate classes of
        /// FundClassType.
        /// </summary>
        public const string ShowInvestmentSeries = "ShowInvestmentSeries";
        public const string ShowIncomeSeries = "ShowIncomeSeries";
        public const string ShowEstateSeries = "ShowEstateSeries";
        public const string ProductDescription = "ProductDescription";
        public const string AdditionalDetails = "AdditionalDetails";
        /// <summary>
        /// Both comparison keys begin with Compare, like the comparison group further down.
        /// </summary>
        public const string CompareWithOtherTerms = "CompareWithOtherTerms";
        public const string CompareWithOtherProducts = "CompareWithOtherProducts";
        /// <summary>
        /// UserGroup and IncludeReportNotes sit among the section keys but, going by their names,
        /// act as options rather than report pages.
        /// </summary>
        public const string UserGroup = "UserGroup";
        public const string IncludeReportNotes = "IncludeReportNotes";
        public const string BenefitsOfProduct = "BenefitsOfProduct";
        public const string ClientSummary = "ClientSummary";
        public const string PolicyValues = "PolicyValues";
        public const string StatementOfVariability = "StatementOfVariability";
        public const string PolicyValueGraph = "PolicyValueGraph";
        public const string SensitivityAnalysis = "SensitivityAnalysis";
        public const string ChargesSummary = "ChargesSummary";

        /// <summary>
        /// Summary keys for taxation, withdrawals, loans and investment bonus; like every key here,
        /// each value equals its name.
        /// </summary>
        public const string PolicyTaxationSummary = "PolicyTaxationSummary";
        public const string PolicyWithdrawalSummary = "PolicyWithdrawalSummary";
        public const string PolicyLoanSummary = "PolicyLoanSummary";
        public const string InvestmentBonusSummary = "InvestmentBonusSummary";
        public const string CDACredit = "CDACredit";

        /// <summary>
        /// Premium and definition section keys, followed by the comparison keys.
        /// </summary>
        public const string PremiumSummary = "PremiumSummary";
        public const string CommonTermsAndDefinitions = "CommonTermsAndDefinitions";
        public const string PremiumDetails = "PremiumDetails";
        public const string DeathBenefitDetails = "DeathBenefitDetails";
        /// <summary>
        /// The comparison keys all begin with Compare and pair premium, tax or return figures;
        /// ComparePremiumAndROPC keeps its abbreviation in the value.
        /// </summary>
        public const string ComparePaymentDeathBenefitCashValue = "ComparePaymentDeathBenefitCashValue";
        public const string CompareTax = "CompareTax";
        public const string CompareInternalRateOfReturn = "CompareInternalRateOfReturn";
        public const string ComparePremiumAndROPC = "ComparePremiumAndROPC";
    }
}
