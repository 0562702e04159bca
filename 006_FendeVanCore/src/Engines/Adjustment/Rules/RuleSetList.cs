/*
 * Fixed groups of rule-set names used together in one adjustment pass. Each name is looked up, in
 * array order, as an adjustor binding for the entity's model type. Names with no binding for that
 * type are skipped, so a group may hold names for several models. The arrays are static readonly,
 * which fixes the reference but not the elements.
 */
namespace FendeVan.Core.Engines.Adjustment.Rules
{
    public static class RuleSetList
    {
        /// <summary>
        /// Five names; GetPolicyOpeningAdjustmentRules puts OptionalBenefitFromBirthDate before
        /// them.
        /// </summary>
        public static readonly string[] PolicyTransactionsAdjustmentRules = {
            RuleSetType.Payments_EndYear_PreCalc, 
            RuleSetType.InterestRates_EndYear_PreCalc, 
            RuleSetType.Withdrawals_Loans_EndYearOrAge_PreCalc,
            RuleSetType.Payments_ToYearLimit,
            RuleSetType.PolicyTransaction_EndYearAge
        };

        public static readonly string[] PolicyRatesAdjustmentRules = {
            RuleSetType.PolicyRates_EndYearAge
        };

        /// <summary>
        /// Mixes insured, coverage and annuity names; for a given entity, only the names bound for
        /// its model type produce adjustors.
        /// </summary>
        public static readonly string[] InsuredAgeAdjustmentRules = {
            RuleSetType.Insured_Age,
            RuleSetType.CoverageDurationMaximumFromInsuredAge,
            RuleSetType.Coverage_Duration,
            RuleSetType.Annuity_TransactionsEndYear,
        };

        public static readonly string[] InsuredAgeOptionalBenefitAdjustmentRules = {
            RuleSetType.InsuredAgeAccidentalDeath,
            RuleSetType.InsuredAgeReturnOfPremiumOnCancellation,
            RuleSetType.InsuredAgeLongTermCare,
            RuleSetType.InsuredAgeChildTerm,
            RuleSetType.InsuredAgeDisabilityWaiver,
            RuleSetType.InsuredAgeGuaranteedInsurability,
            RuleSetType.InsuredAgeBusinessValueProtection
        };

        public static readonly string[] OptionalBenefitAdjustmentRules = {
            RuleSetType.OptionalBenefitBusinessValueProtectionAmount,
            RuleSetType.OptionalBenefitGuaranteedInsurabilityAmountMinimum,
            RuleSetType.OptionalBenefitAccidentalDeathAmountMinimum
        };

        /// <summary>
        /// Eight names, starting with the enhanced dividend option before the face amount limits.
        /// </summary>
        public static readonly string[] CoverageFaceAmountAdjustmentRules =
        {
            RuleSetType.CoverageEnhancedDividendOption,
            RuleSetType.Coverage_FaceAmount,
            RuleSetType.Coverage_FaceAmount_Minimum,
            RuleSetType.Coverage_FaceAmount_Maximum,
            RuleSetType.OptionalBenefit_FaceAmount_Minimum,
            RuleSetType.OptionalBenefit_FaceAmount_Maximum,
            RuleSetType.Coverage_FaceAmount_Maximum_Juvenile,
            RuleSetType.Coverage_FaceAmount_Maximum_Adult
        };
    }
}
