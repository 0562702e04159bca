// ReSharper disable InconsistentNaming
namespace FendeVan.Core.Engines.Adjustment.Rules
{
    /// <summary>
    /// Rule-set names as string constants. Each value is both a binding name for adjustor lookups
    /// and a rule-set name for the FluentValidation selector, so bindings and rule sets must use
    /// the value, not the constant's identifier. Because these are const, the values are copied
    /// into every compiled caller, so changing one means rebuilding those callers.
    /// </summary>
    public static class RuleSetType
    {
        public const string PlanDetails_BackDateToSaveAge = "PlanDetails_BackDateToSaveAge";

        /// <summary>
        /// AdjustmentHelper looks up OwnerWaiver entities among the Insured adjustors, so these
        /// names resolve only if they are bound for Insured.
        /// </summary>
        public const string OwnerWaiver_Age = "OwnerWaiver_Age";
        public const string OwnerWaiver_BirthDate = "OwnerWaiver_BirthDate";
        public const string OwnerWaiver_FirstName = "OwnerWaiver_FirstName";
        public const string OwnerWaiver_Type = "OwnerWaiver_Type";
        
        public const string Coverage_NewCoverage = "Coverage_NewCoverage";
        /// <summary>
        /// Coverage_Duration is part of InsuredAgeAdjustmentRules, so it runs in the insured age
        /// pass.
        /// </summary>
        public const string Coverage_Duration = "Coverage_Duration";
        public const string Coverage_SolveByPayment = "Coverage_SolveByPayment";
        /// <summary>
        /// These face amount names, together with the optional benefit ones, belong to
        /// CoverageFaceAmountAdjustmentRules.
        /// </summary>
        public const string Coverage_FaceAmount = "Coverage_FaceAmount";
        public const string Coverage_FaceAmount_Minimum = "Coverage_FaceAmount_Minimum";
        public const string Coverage_FaceAmount_Maximum = "Coverage_FaceAmount_Maximum";
        public const string OptionalBenefit_FaceAmount_Minimum = "OptionalBenefit_FaceAmount_Minimum";
        public const string OptionalBenefit_FaceAmount_Maximum = "OptionalBenefit_FaceAmount_Maximum";

        public const string Insured_PermanentRatingAmount = "Insured_PermanentRatingAmount";
        public const string Insured_TemporaryRatingAmount = "Insured_TemporaryRatingAmount";
        public const string Insured_TemporaryRatingDuration = "Insured_TemporaryRatingDuration";
        public const string Insured_BirthDate = "Insured_BirthDate";
        public const string Insured_FirstName = "Insured_FirstName";
        /// <summary>
        /// Insured_Age opens InsuredAgeAdjustmentRules.
        /// </summary>
        public const string Insured_Age = "Insured_Age";
        
        public const string OptionalBenefit_Amount = "OptionalBenefit_Amount";

        public const string Annuity_NewAnnuity = "Annuity_NewAnnuity";
        /// <summary>
        /// The value is singular, "Annuity_TransactionEndYear", unlike the identifier; bindings
        /// must use the value.
        /// </summary>
        public const string Annuity_TransactionsEndYear = "Annuity_TransactionEndYear"; 

        public const string AdjustPremiumDiscountPercentageMinimum = "AdjustPremiumDiscountPercentageMinimum";
        public const string AdjustPremiumDiscountPercentageMaximum = "AdjustPremiumDiscountPercentageMaximum";

        public const string MarginalTaxRate = "MarginalTaxRate";

        /// <summary>
        /// These three open PolicyTransactionsAdjustmentRules, in this order.
        /// </summary>
        public const string Payments_EndYear_PreCalc = "Payments_EndYear_PreCalc";
        public const string InterestRates_EndYear_PreCalc = "InterestRates_EndYear_PreCalc";
        public const string Withdrawals_Loans_EndYearOrAge_PreCalc = "Withdrawals_Loans_EndYearOrAge_PreCalc";

        public const string Rates_HasValidRateValue = "Rates_HasValidRateValue";
        public const string Insured_PermanentRatingPercentage = "Insured_PermanentRatingPercentage";

        public const string PrimaryInsuredMaximumAmount = "PrimaryInsuredMaximumAmount";

        public const string Insured_UninsurableRating = "Insured_UninsurableRating";

        /// <summary>
        /// Follows the three PreCalc names in PolicyTransactionsAdjustmentRules, with
        /// PolicyTransaction_EndYearAge last.
        /// </summary>
        public const string Payments_ToYearLimit = "Payments_ToYearLimit";

        public const string PrimaryDividendScale = "PrimaryDividendScale";

        /// <summary>
        /// GetPolicyOpeningAdjustmentRules puts this ahead of the policy transaction names.
        /// </summary>
        public const string OptionalBenefitFromBirthDate = "OptionalBenefitFromBirthDate";
        public const string PolicyTransaction_EndYearAge = "PolicyTransaction_EndYearAge";

        /// <summary>
        /// The single name in PolicyRatesAdjustmentRules.
        /// </summary>
        public const string PolicyRates_EndYearAge = "PolicyRates_EndYearAge";

        #region InsuredAge

        /// <summary>
        /// The seven names from here to InsuredAgeBusinessValueProtection make up
        /// InsuredAgeOptionalBenefitAdjustmentRules, in this order.
        /// </summary>
        public const string InsuredAgeAccidentalDeath = "InsuredAgeAccidentalDeath";
        public const string InsuredAgeReturnOfPremiumOnCancellation = "InsuredAgeReturnOfPremiumOnCancellation";
        public const string InsuredAgeLongTermCare = "InsuredAgeLongTermCare";
        public const string InsuredAgeChildTerm = "InsuredAgeChildTerm";
        public const string InsuredAgeDisabilityWaiver = "InsuredAgeDisabilityWaiver";
        public const string InsuredAgeGuaranteedInsurability = "InsuredAgeGuaranteedInsurability";
        public const string InsuredAgeBusinessValueProtection = "InsuredAgeBusinessValueProtection";
        
        /// <summary>
        /// The two AdditionalTerm names are not part of any RuleSetList group.
        /// </summary>
        public const string InsuredAgeAdditionalTerm = "InsuredAgeAdditionalTerm";
        public const string InsuredBirthDateAdditionalTerm = "InsuredBirthDateAdditionalTerm";
        
        #endregion

        public const string InsuredRatingLongTermCareConversionOption = "InsuredRatingLongTermCareConversionOption";

        /// <summary>
        /// This name and the two OptionalBenefit amount minimum names below form
        /// OptionalBenefitAdjustmentRules.
        /// </summary>
        public const string OptionalBenefitBusinessValueProtectionAmount = "OptionalBenefitBusinessValueProtectionAmount";

        public const string LTCCOWithPaymentPeriod = "LTCCOWithPaymentPeriod";

        public const string OptionalBenefitGuaranteedInsurabilityAmountMinimum = "OptionalBenefitGuaranteedInsurabilityAmountMinimum";
        public const string OptionalBenefitAccidentalDeathAmountMinimum = "OptionalBenefitAccidentalDeathAmountMinimum";
        
        /// <summary>
        /// Second in InsuredAgeAdjustmentRules, after Insured_Age.
        /// </summary>
        public const string CoverageDurationMaximumFromInsuredAge = "CoverageDurationMaximumFromInsuredAge";

        public const string CoveragePremiumOffsetDividendOptionChanged = "CoveragePremiumOffsetDividendOptionChanged";

        public const string CoverageEnhancedDividendOptionReset = "CoverageEnhancedDividendOptionReset";

        /// <summary>
        /// First in CoverageFaceAmountAdjustmentRules. The Reset and PremiumOffset names above are
        /// in no RuleSetList group.
        /// </summary>
        public const string CoverageEnhancedDividendOption = "CoverageEnhancedDividendOption";

        /// <summary>
        /// The value reads "Coverage_Amount" without "Face", as does the Adult one below; lookups
        /// match on the value.
        /// </summary>
        public const string Coverage_FaceAmount_Maximum_Juvenile = "Coverage_Amount_Maximum_Juvenile";

        public const string Coverage_FaceAmount_Maximum_Adult = "Coverage_Amount_Maximum_Adult";
    }
}
