/*
 * Fixed rule set names for each validation stage. Each name is matched against validator binding
 * names, so "InsuredName" matches the Bind name on InsuredFirstNameValidator.
 */
namespace FendeVan.Core.Engines.Validation.Rules
{
    internal static class RuleSetList
    {
        /// <summary>
        /// ValidationRulesProvider returns these arrays themselves, so every caller shares them and
        /// a change to an element is seen by all.
        /// </summary>
        public static readonly string[] PortfolioValidationRules =
        {
            "FaceAmounts",
            "PremiumAmounts"
        };

        /// <summary>
        /// An empty array means no rule set for that stage, so a lookup by rule sets finds no
        /// validators.
        /// </summary>
        public static readonly string[] PolicyValidationRules =
        {};

        public static readonly string[] InsuredValidationRules =
        {
            "InsuredName"
        };

        public static readonly string[] CoverageValidationRules =
        {};

        public static readonly string[] TransactionValidationRules =
        {};

        public static readonly string[] OptionalBenefitValidationRules =
        {};

        public static readonly string[] SaveTransactionValidationRules =
        {};

        public static readonly string[] DepositSolveWizardValidationRules =
        {};

        public static readonly string[] IncomeGoalWizardValidationRules =
        {};

        public static readonly string[] SaveBusinessCardValidationRules =
        {
            "BusinessCardFirstNameAndLastNameRequired",
            "BusinessCardFirstNameNameRequired",
            "BusinessCardLastNameNameRequired",
            "BusinessCardSave"
        };

        public static readonly string[] DepositStrategyWizardValidationRules =
        {};

        public static readonly string[] BlockingCalcBlockingValidationRules =
        {};

        public static readonly string[] PostCalcValidationRules =
        {};
    }
}
