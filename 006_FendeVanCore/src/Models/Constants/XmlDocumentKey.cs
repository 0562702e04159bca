/*
 * Holds the string keys that name XML documents such as illustration requests and results, needs
 * analyses and ACORD messages. Most keys come from nameof, so each equals its own member name, and
 * renaming a member changes the key text every caller sees.
 */
namespace FendeVan.Core.Models.Constants
{
    public static class XmlDocumentKey
    {
        /// <summary>
        /// nameof is evaluated at compile time, so the value is the constant IllustrationResult and
        /// the field can be used in switch cases and attributes.
        /// </summary>
        public const string IllustrationResult = nameof(IllustrationResult);
        public const string AdditionalIllustrationResult = nameof(AdditionalIllustrationResult);
        public const string QuickCompareReportRequest = nameof(QuickCompareReportRequest);
        public const string QuickCompareReportResult = nameof(QuickCompareReportResult);
        public const string IllustrationRequest = nameof(IllustrationRequest);
        public const string AdditionalIllustrationRequest = nameof(AdditionalIllustrationRequest);
        public const string NewBusinessRequest = nameof(NewBusinessRequest);
        public const string InsuranceNeedsResult = nameof(InsuranceNeedsResult);
        public const string RetirementNeedsResult = nameof(RetirementNeedsResult);
        public const string HoldingInquiry = nameof(HoldingInquiry);
        public const string ROPResult = nameof(ROPResult);
        public const string EducationNeedsResult = nameof(EducationNeedsResult);
        public const string CombinedInsuranceNeedsResult= nameof(CombinedInsuranceNeedsResult);
        public const string AmortizationResult = nameof(AmortizationResult);
        public const string FinalExpensesResult = nameof(FinalExpensesResult);
        public const string InsuranceNeedsDebtsExpensesResult = nameof(InsuranceNeedsDebtsExpensesResult);
        public const string ComparativeFundingResult = nameof(ComparativeFundingResult);
        public const string HealthQuestionnaireResult = nameof(HealthQuestionnaireResult);
        public const string RateOfReturnResult = nameof(RateOfReturnResult);
        public const string CboResult = nameof(CboResult);
        public const string ADBSelection = nameof(ADBSelection);
        public const string ADBResult = nameof(ADBResult);
        public const string MortgageResult = nameof(MortgageResult);
        public const string PaymentMode = nameof(PaymentMode);
        public const string AdverseDecision = nameof(AdverseDecision);
        /// <summary>
        /// These three are literal strings: their text begins with ACORD in capitals while the
        /// member names begin with Acord, so nameof would yield other keys.
        /// </summary>
        public const string AcordCompliant103 = "ACORDCompliant103";
        public const string AcordCompliant106 = "ACORDCompliant106";
        public const string AcordCompliant505 = "ACORDCompliant505";
    }
}
