/*
 * Holds named lists of rule identifiers, one static string array per context as the field names
 * show: portfolio, policy, insured, CottationSpeciale, OptionSante, illustration opening, case
 * transactions, optional benefits, saving, and three wizards. The contents and order of each list
 * are set only by these initializers. No code here runs the rules or checks that the names exist.
 */
namespace FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Rules
{
    static class RuleSetList
    {
        /// <summary>
        /// Empty, so code that iterates this list gets no rule names. Like every readonly list
        /// here, readonly stops the array from being replaced but not its elements from being
        /// changed.
        /// </summary>
        public static readonly string[] PortfolioValidationRules = new string[]
        {
        };

        public static readonly string[] PolicyValidationRules = new string[]
        {
            "PlanDetails_BackDateToSaveAge",
        };
        /// <summary>
        /// The first three names here are exactly InsuredAdjustmentRulesCS below, which leaves out
        /// Assure_Garantie and InsuredJuvenilUwRiskClass. The two arrays are separate, so editing
        /// one does not change the other.
        /// </summary>
        public static readonly string[] InsuredAdjustmentRules = new string[]
        {
            "Insured_FirstName",
            "Insured_LastName",
            "Insured_BirthDate",
            "Assure_Garantie",
            "InsuredJuvenilUwRiskClass"
        };

        /// <summary>
        /// Reduced copy of the first three InsuredAdjustmentRules entries. It is kept in sync by
        /// hand only.
        /// </summary>
        public static readonly string[] InsuredAdjustmentRulesCS = new string[]
        {
            "Insured_FirstName",
            "Insured_LastName",
            "Insured_BirthDate"
        };

        public static readonly string[] CottationSpecialeValidationRules = new string[]
        {
            "CottationSpeciale_PoucentageAjustementCommission",
            "CottationSpeciale_AjustementPrime",
            "CottationSpeciale_DureAjustementPrime"
        };

        public static readonly string[] OptionSanteAdjustmentRules = new string[]
        {
            "CoverageOptionSanteAjustementMontant"
        };

        public static readonly string[] GetIllustrationTooOldAdjustmentRules = new string[]
        {
            "PolicyTooOld"
        };

        public static readonly string[] OuvertureIllustrationAdjustmentRules = new string[]
        {
            "ProtectionPerimee"
        };

        /// <summary>
        /// Shares no name with SaveCaseTransactionValidationRules, although both lists concern case
        /// transactions.
        /// </summary>
        public static readonly string[] CaseTransactionValidationRules = new string[]
        {
            "ElectIncomeVsMinimumAge",
            "ElectIncomeVsMaximumAge",
            "CaseTransactionOneTimeWithdrawalVsMaximumAge",
            "CaseTransactionRecurringWithdrawalWithNoInvestmentOrEstate",
            "CaseTransactionTransitionMaxDate",
        };

        public static readonly string[] OptionalBenefitValidationRules = new string[]
        {
            "OptionalBenefitPartnerProtection",
            "OptionalBenefitBusinessValueprotection",
            "OptionalBenefitFracture",
            "OptionalBenefitChildTerm",
            "OptionalBenefitOwnerWaiverOptionAge",
            "OptionalBenefitAccidentalDeath",
        };

        /// <summary>
        /// The first five names are the IsNotNullOnSave checks for amount, start age and year, and
        /// end age and year. The later names cover amounts, ages, percentages and per-year limits.
        /// </summary>
        public static readonly string[] SaveCaseTransactionValidationRules = new string[]
        {
            "CaseTransactionAmountIsNotNullOnSave",
            "CaseTransactionStartAgeIsNotNullOnSave",
            "CaseTransactionStartYearIsNotNullOnSave",
            "CaseTransactionEndAgeIsNotNullOnSave",
            "CaseTransactionEndYearIsNotNullOnSave",
            "CaseTransactionSubTypeVsPlanTypeOnSave",
            "CaseTransactionMinAmountIncomeSeries",
            "MinimumAmountRecurringWithdrawalOrOneTimeWithdrawal",
            "MaxAmountTransitionsOrRecurringWithdrawalOrOneTimeWithdrawal",
            "MinAgeRecurringWithdrawalOrElectIncome",
            "MaxAgeInvestmentSeries",
            "MaxAgeInvestmentSeriesDuration",
            "MaxAgeForIncomeEstateDepositTransition",
            "MaxAgeRecurringWithdrawalOrOneTimeWithdrawalOrElectIncome",
            "MinAgeDepositsTransitionsOneTimeWithdrawals",
            "MaxAgeDurationForIncomeEstateDepositTransition",
            "MinAmountInvestmentEstateDeposits",
            "MaxAmountDeposits",
            "MinAmountForNonFirstLumpSumDeposit",
            "MinAmountForNonFirstRecurringDeposit",
            "MaxAmountForDeposit",
            "NoTransactionYearLess",
            "MaxAgeDurationDeposit",
            "MinAmountWithdrawalTransaction",
            "MinAmountForFirstDeposit",
            "MaxAgeForRRSPToRRIFDeposit",
            "MaxAgeForRRIFDeposit",
            "MaxAmountWithdrawalTransaction",
            "ValidPercentOneTimeWithdrawal",
            "HasValidStartAgeRRSPToRRIFElectIncome",
            "HasValidStartAgeRRIFElectIncome",
            "CaseTransactionOnlyOneTimeWithdrawalPerSeriesPerYear",
            "CaseTransactionOnlyOneTimeTransitionPerSeriesPerYear",
            "CaseTransactionOnlyOneRecuringOrSpreadOverTimeTransitionPerSeriesPerYear",
            "CaseTransactionMaxAge",
            "ValidPercentage",
            "ElectIncomeBelowMinElectAge",
        };

        /// <summary>
        /// Unlike the lists above, this field and the three after it are not readonly. Assigning a
        /// new array to one of them changes it for all later readers in the process.
        /// </summary>
        public static string[] DepositSolveWizardValidationRules = new string[]
        {
           "InsuredMinAge",
           "InsuredMinAgeWithRRIF",
           "InsuredMaxAgeVsPlanType",
           "InsuredMaxAgeGapWithSpouseInRRSPToRRIF"
        };

        public static string[] IncomeGoalWizardValidationRules = new string[]
        {
           "IncomeGoalWizardAmount",
           "IncomeGoalWizardGuarantedIncomeStartAge",
        };

        public static string[] DepositStrategyWizardValidationRules = new string[]
        {
           "DepositStrategyWizardAmountBetweenLimits"
        };

        /// <summary>
        /// Empty, and replaceable because it is not readonly.
        /// </summary>
        public static string[] BlockingCalcValidationRules = new string[] { };
    }
}
