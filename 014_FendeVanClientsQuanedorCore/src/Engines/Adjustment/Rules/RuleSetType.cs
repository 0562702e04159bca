/*
 * Defines the rule set names, as string constants, that rules are grouped under, plus one array
 * that groups two of them. A rule set is identified by its string value, so the value is what must
 * match where the rule set is declared, and several values differ from their constant names.
 * Because the members are const, their values are copied into calling assemblies at compile time.
 * A changed value therefore takes effect only after those assemblies are rebuilt.
 */
namespace FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Rules
{
    public static class RuleSetType
    {
        #region Constants
        /// <summary>
        /// Most names in this first block start with CaseTransaction and cover saves, deposits,
        /// withdrawals, transitions and elect income.
        /// </summary>
        public const string BusinessCardSave = "BusinessCardSave";
        public const string CaseTransactionAmountIsNotNullOnSave = "CaseTransactionAmountIsNotNullOnSave";
        public const string CaseTransactionStartAgeIsNotNullOnSave = "CaseTransactionStartAgeIsNotNullOnSave";
        public const string CaseTransactionStartYearIsNotNullOnSave = "CaseTransactionStartYearIsNotNullOnSave";
        public const string CaseTransactionEndAgeIsNotNullOnSave = "CaseTransactionEndAgeIsNotNullOnSave";
        public const string CaseTransactionEndYearIsNotNullOnSave = "CaseTransactionEndYearIsNotNullOnSave";
        public const string CaseTransactionSubTypeVsPlanTypeOnSave = "CaseTransactionSubTypeVsPlanTypeOnSave";
        public const string CaseTransactionOneTimeWithdrawalVsMaximumAge = "CaseTransactionOneTimeWithdrawalVsMaximumAge";
        public const string CaseSave = "CaseSave";
        public const string CaseSaveAs = "CaseSaveAs";
        public const string FaceAmounts = "FaceAmounts";
        public const string PremiumAmounts = "PremiumAmounts";
        public const string ElectIncomeVsMinimumAge = "ElectIncomeVsMinimumAge";
        public const string ElectIncomeVsMaximumAge = "ElectIncomeVsMaximumAge";
        public const string CaseTransactionRecurringDepositNotAllowedWithRIFF = "CaseTransactionRecurringDepositNotAllowedWithRIFF";
        public const string CaseTransactionRecurringWidthdrawalMinAge = "CaseTransactionRecurringWidthdrawalMinAge";
        public const string CaseTransactionRecurringWithdrawalWithNoInvestmentOrEstate = "CaseTransactionRecurringWithdrawalWithNoInvestmentOrEstate";
        public const string CaseTransactionInvestmentFirstDepositMinAmount = "CaseTransactionInvestmentFirstDepositMinAmount";
        /// <summary>
        /// The value omits "Amount" and reads "CaseTransactionInvestmentDepositWhenTransition".
        /// Rules in this set must be declared under that exact text.
        /// </summary>
        public const string CaseTransactionInvestmentDepositAmountWhenTransition = "CaseTransactionInvestmentDepositWhenTransition";
        public const string CaseTransactionIncomeFirstDepositOrTransitionMinAmount = "CaseTransactionIncomeFirstDepositOrTransitionMinAmount";
        public const string CaseTransactionEstateFirstDepositOrTransitionMinAmount = "CaseTransactionEstateFirstDepositOrTransitionMinAmount";
        public const string CaseTransactionStartAgeLessUserCurrentAge = "CaseTransactionStartAgeLessUserCurrentAge";
        public const string CaseTransactionRssptoRiffDepositNotAllowedMaxAge = "CaseTransactionRssptoRiffDepositNotAllowedMaxAge";
        public const string CaseTransactionLimitAgeNotAllowedInvestment = "CaseTransactionLimitAgeNotAllowedInvestment";
        /// <summary>
        /// The value is "CaseTransactionLimitAgeaNotAllowedIncome", so it is not built the same way
        /// as the investment and estate entries beside it.
        /// </summary>
        public const string CaseTransactionLimitAgeNotAllowedIncome = "CaseTransactionLimitAgeaNotAllowedIncome";
        public const string CaseTransactionLimitAgeNotAllowedEstate = "CaseTransactionLimitAgeNotAllowedEstate";
        public const string CaseTransactionInvestmentFirstDepositInferiorAmount = "CaseTransactionInvestmentFirstDepositInferiorAmount";
        /// <summary>
        /// The constant ends in "MaxAge" but the value ends in "MaxDate", and only the string is
        /// matched.
        /// </summary>
        public const string CaseTransactionTransitionMaxAge = "CaseTransactionTransitionMaxDate";
        public const string JointCoverageWhenMaxInsuredCountInPolicy = "JointCoverageWhenMaxInsuredCountInPolicy";
        public const string JointCoverageInPolicy = "JointCoverageInPolicy";
        public const string SingleCoveragePerTermInPolicy = "SingleCoveragePerTermInPolicy";
        public const string SingleCoveragePerInsured = "SingleCoveragePerInsured";
        public const string InsuredTotalCoveragesAmountExceeded = "InsuredTotalCoveragesAmountExceeded";
        /// <summary>
        /// This is separate from PlanDetails_BackDateToSaveAge below, since the two values name
        /// different rule sets.
        /// </summary>
        public const string BackDateToSaveAgeLowerThanLimit = "BackDateToSaveAgeLowerThanLimit";
        public const string CaseTransactionOneTimeWithdrawalAmountInferiorAmountAvailable = "CaseTransactionOneTimeWithdrawalAmountInferiorAmountAvailable";
        public const string MaxAgeForIncomeEstateDepositTransition = "MaxAgeForIncomeEstateDepositTransition";
        public const string MinAgeDepositsTransitionsOneTimeWithdrawals = "MinAgeDepositsTransitionsOneTimeWithdrawals";
        public const string MaxAgeDurationForIncomeEstateDepositTransition = "MaxAgeDurationForIncomeEstateDepositTransition";
        public const string MinAmountInvestmentEstateDeposits = "MinAmountInvestmentEstateDeposits";
        public const string MaxAmountDeposits = "MaxAmountDeposits";
        public const string MinAmountForNonFirstLumpSumDeposit = "MinAmountForNonFirstLumpSumDeposit";
        public const string MinAmountForNonFirstRecurringDeposit = "MinAmountForNonFirstRecurringDeposit";
        public const string MaxAmountForDeposit = "MaxAmountForDeposit";
        public const string NoTransactionYearLess = "NoTransactionYearLess";
        public const string MaxAgeDurationDeposit = "MaxAgeDurationDeposit";
        public const string MinAmountWithdrawalTransaction = "MinAmountWithdrawalTransaction";
        public const string MinAmountForFirstDeposit = "MinAmountForFirstDeposit";
        public const string MaxAgeForRRSPToRRIFDeposit = "MaxAgeForRRSPToRRIFDeposit";
        public const string MaxAgeForRRIFDeposit = "MaxAgeForRRIFDeposit";
        public const string MaxAmountWithdrawalTransaction = "MaxAmountWithdrawalTransaction";
        public const string ValidPercentOneTimeWithdrawal = "ValidPercentOneTimeWithdrawal";

        /// <summary>
        /// This block adds start-age checks, once-per-series-per-year limits, and age or amount
        /// limits for series, withdrawals and elect income.
        /// </summary>
        public const string HasValidStartAgeRRSPToRRIFElectIncome = "HasValidStartAgeRRSPToRRIFElectIncome";
        public const string HasValidStartAgeRRIFElectIncome = "HasValidStartAgeRRIFElectIncome";
        public const string CaseTransactionOnlyOneTimeWithdrawalPerSeriesPerYear = "CaseTransactionOnlyOneTimeWithdrawalPerSeriesPerYear";
        public const string CaseTransactionOnlyOneTimeTransitionPerSeriesPerYear = "CaseTransactionOnlyOneTimeTransitionPerSeriesPerYear";
        public const string CaseTransactionOnlyOneRecuringOrSpreadOverTimeTransitionPerSeriesPerYear = "CaseTransactionOnlyOneRecuringOrSpreadOverTimeTransitionPerSeriesPerYear";
        public const string CaseTransactionMaxAge = "CaseTransactionMaxAge";
        /// <summary>
        /// The value is "ValidPercentage", which is distinct from ValidPercentOneTimeWithdrawal
        /// above.
        /// </summary>
        public const string ValidatePercentage = "ValidPercentage";
        public const string ElectIncomeBelowMinElectAge = "ElectIncomeBelowMinElectAge";
        /// <summary>
        /// The value carries a "CaseTransaction" prefix that the constant name lacks.
        /// </summary>
        public const string MinAmountIncomeSeries = "CaseTransactionMinAmountIncomeSeries";
        /// <summary>
        /// The value spells out "Minimum" where the constant uses "Min".
        /// </summary>
        public const string MinAmountRecurringWithdrawalOrOneTimeWithdrawal = "MinimumAmountRecurringWithdrawalOrOneTimeWithdrawal";
        public const string MaxAmountTransitionsOrRecurringWithdrawalOrOneTimeWithdrawal = "MaxAmountTransitionsOrRecurringWithdrawalOrOneTimeWithdrawal";
        public const string MinAgeRecurringWithdrawalOrElectIncome = "MinAgeRecurringWithdrawalOrElectIncome";
        public const string MaxAgeInvestmentSeries = "MaxAgeInvestmentSeries";
        public const string MaxAgeInvestmentSeriesDuration = "MaxAgeInvestmentSeriesDuration";
        public const string MaxAgeRecurringWithdrawalOrOneTimeWithdrawalOrElectIncome = "MaxAgeRecurringWithdrawalOrOneTimeWithdrawalOrElectIncome";
        
        /// <summary>
        /// Insured rule sets start here. Some values put an underscore after "Insured" and some do
        /// not, and each must be used exactly as written.
        /// </summary>
        public const string InsuredJuvenilUwRiskClass = "InsuredJuvenilUwRiskClass";
        /// <summary>
        /// The value "Insured_LastName" has an underscore, unlike InsuredName on the next line.
        /// </summary>
        public const string InsuredLastName = "Insured_LastName";
        public const string InsuredName = "InsuredName";
        /// <summary>
        /// This differs from CoverageInsuredAge, whose value is "Insured_Age". The two strings
        /// differ only by the underscore, yet they are separate rule sets.
        /// </summary>
        public const string InsuredAge = "InsuredAge";
        public const string InsuredInCoveragesTemporaryRating = "InsuredInCoveragesTemporaryRating";
        public const string InsuredInCoveragesUnderwritingRiskClasses = "InsuredInCoveragesUnderwritingRiskClasses";
        public const string InsuredAmountRiskClass = "InsuredAmountRiskClass";
        public const string InsuredAmountRiskClassAgeOver40 = "InsuredAmountRiskClassAgeOver40";
        public const string InsuredInCoverage = "InsuredInCoverage";
        public const string InsuredMinAge = "InsuredMinAge";
        public const string InsuredMinAgeWithRRIF = "InsuredMinAgeWithRRIF";
        public const string InsuredMaxAgeGapWithSpouseInRRSPToRRIF = "InsuredMaxAgeGapWithSpouseInRRSPToRRIF";
        public const string InsuredMaxAgeVsPlanType = "InsuredMaxAgeVsPlanType";
        public const string InsuredMinAgeVsPlanType = "InsuredMinAgeVsPlanType";
        /// <summary>
        /// This is one of three owner waiver age names, with OptionalBenefitOwnerWaiverOptionAge
        /// and OwnerWaiver_Age, and each has its own value.
        /// </summary>
        public const string InsuredOwnerWaiverAge = "InsuredOwnerWaiverAge"; 
        /// <summary>
        /// The value is "EntrepriseName", not the constant's own name.
        /// </summary>
        public const string EntrepriseRaisonSociale = "EntrepriseName";

        /// <summary>
        /// Coverage rule sets start here. CoverageDuration here and Coverage_Duration further down
        /// are two different values.
        /// </summary>
        public const string SingleCoverageInsuredCount = "SingleCoverageInsuredCount";
        public const string JointCoverageInsured = "JointCoverageInsured";
        public const string CoverageDuration = "CoverageDuration";
        /// <summary>
        /// Each of T15, T20 and T30 has its own rule set name, so one term can be selected without
        /// the others.
        /// </summary>
        public const string CoverageT15InsuredAge = "CoverageT15InsuredAge";
        public const string CoverageT20InsuredAge = "CoverageT20InsuredAge";
        public const string CoverageT30InsuredAge = "CoverageT30InsuredAge";
        public const string CoverageDurationVsInsuredAge = "CoverageDurationVsInsuredAge";

        public const string OptionalBenefitPartnerProtection = "OptionalBenefitPartnerProtection";
        /// <summary>
        /// The value ends in "Valueprotection" with a lower-case "p". Keep that exact text wherever
        /// the rule set is declared.
        /// </summary>
        public const string OptionalBenefitBusinessValueProtection = "OptionalBenefitBusinessValueprotection";
        public const string OptionalBenefitFracture = "OptionalBenefitFracture";
        public const string OptionalBenefitChildTerm = "OptionalBenefitChildTerm";
        public const string OptionalBenefitOwnerWaiverOptionAge = "OptionalBenefitOwnerWaiverOptionAge";
        public const string OptionalBenefitAccidentalDeath = "OptionalBenefitAccidentalDeath";

        /// <summary>
        /// These are the wizard rule sets for income goals and deposit strategy.
        /// </summary>
        public const string IncomeGoalWizardAmount = "IncomeGoalWizardAmount";
        public const string IncomeGoalWizardGuarantedIncomeStartAge = "IncomeGoalWizardGuarantedIncomeStartAge";

        public const string DepositStrategyWizardAmountBetweenLimits = "DepositStrategyWizardAmountBetweenLimits";

        /// <summary>
        /// This name is prefixed with PlanDetails, and GetEntityAdjustors maps
        /// EntityType.PlanDetails to the same Policy adjustors as EntityType.Policy.
        /// </summary>
        public const string PlanDetails_BackDateToSaveAge = "PlanDetails_BackDateToSaveAge";

        /// <summary>
        /// GetEntityAdjustors gives EntityType.OwnerWaiver the same Insured adjustors as
        /// EntityType.Insured.
        /// </summary>
        public const string OwnerWaiver_Age = "OwnerWaiver_Age";
        public const string OwnerWaiver_BirthDate = "OwnerWaiver_BirthDate";
        public const string OwnerWaiver_FirstName = "OwnerWaiver_FirstName";

        /// <summary>
        /// The value is "Coverage_NewCoverage" while the constant name has no underscore.
        /// CoverageFaceAmount, InsuredBirthDate, AssureGarantie and InsuredFirstName below follow
        /// the same pattern.
        /// </summary>
        public const string CoverageNewCoverage = "Coverage_NewCoverage";
        public const string Coverage_Duration = "Coverage_Duration";
        public const string Coverage_SolveByPayment = "Coverage_SolveByPayment";
        public const string CoverageFaceAmount = "Coverage_FaceAmount";
        public const string Insured_PermanentRatingAmount = "Insured_PermanentRatingAmount";
        public const string Insured_TemporaryRatingAmount = "Insured_TemporaryRatingAmount";
        public const string Insured_TemporaryRatingDuration = "Insured_TemporaryRatingDuration";
        public const string InsuredBirthDate = "Insured_BirthDate";
        public const string AssureGarantie = "Assure_Garantie";
        public const string InsuredFirstName = "Insured_FirstName";
        /// <summary>
        /// The constant name begins with Coverage, but the value is "Insured_Age".
        /// </summary>
        public const string CoverageInsuredAge = "Insured_Age";
        /// <summary>
        /// The two percentage limits, the VMI limit and the AC minimum and maximum are each a
        /// separate rule set.
        /// </summary>
        public const string LimiteGarantie200PourCent = "LimiteGarantie200PourCent";
        public const string LimiteGarantie100PourCent = "LimiteGarantie100PourCent";
        public const string LimiteGarantieVMI = "LimiteGarantieVMI";
        public const string LimiteMaxGarantieAC = "LimiteMaxGarantieAC";
        public const string LimiteMinGarantieAC = "LimiteMinGarantieAC";
        /// <summary>
        /// These are rule sets for a new annuity and for updating an elect income transaction on a
        /// policy.
        /// </summary>
        public const string Annuity_NewAnnuity = "Annuity_NewAnnuity";
        public const string Policy_UpdateElectIncome_Transaction = "Policy_UpdateElectIncome_Transaction";

        /// <summary>
        /// The minimum and maximum premium discount checks are kept as two rule sets, so either can
        /// be selected alone.
        /// </summary>
        public const string PremiumDiscountPercentageMinimum = "PremiumDiscountPercentageMinimum";
        public const string PremiumDiscountPercentageMaximum = "PremiumDiscountPercentageMaximum";

        public const string MarginalTaxRate = "MarginalTaxRate";

        /// <summary>
        /// These values put an underscore after "CottationSpeciale" that the constant names lack.
        /// </summary>
        public const string CottationSpecialePoucentageAjustementCommission = "CottationSpeciale_PoucentageAjustementCommission";
        public const string CottationSpecialeAjustementPrime = "CottationSpeciale_AjustementPrime";
        public const string CottationSpecialeDureAjustementPrime = "CottationSpeciale_DureAjustementPrime";


        /// <summary>
        /// These are the OptionSante and OptionAutonomie amount rule sets, one name for each check.
        /// </summary>
        public const string CoverageOptionSanteAjustementMontant = "CoverageOptionSanteAjustementMontant";
        public const string OptionAutonomieMontantDoitEtreDuBonMultiple = "OptionAutonomieMontantDoitEtreDuBonMultiple";
        public const string OptionAutonomieMontantMinMax = "OptionAutonomieMontantMinMax";

        public const string PolicyTooOld = "PolicyTooOld";

        public const string ProtectionPerimee = "ProtectionPerimee";

        public const string PreferentialOfferIsValid = "PreferentialOfferIsValid";

        /// <summary>
        /// Each Depot check gets its own name: initial net rendement, transitory account, duration,
        /// final rate bounds, final rate, VU amount and duration limits, and tax rate.
        /// </summary>
        public const string DepotRendementNetInitial = "DepotRendementNetInitial";

        public const string DepotCompteTransitoire = "DepotCompteTransitoire";

        public const string DepotDureeRendement = "DepotDureeRendement";

        public const string DepotMinMaxTauxRendementFinal = "DepotMinMaxTauxRendementFinal";

        public const string DepotTauxRendementFinal = "DepotTauxRendementFinal";

        public const string LimitesMontantDepotVU = "LimitesMontantDepotVU";

        public const string LimitesDureeDepotVU = "LimitesDureeDepotVU";

        public const string DepotTauxImpot = "DepotTauxImpot";

        /// <summary>
        /// This is separate from DepotTauxImpot, so participation and deposit tax rates are
        /// selected independently.
        /// </summary>
        public const string ParticipationTauxImpot = "ParticipationTauxImpot";

        /// <summary>
        /// GetEntityAdjustors returns null for EntityType.Participation_PaiementAbrege rather than
        /// any adjustors.
        /// </summary>
        public const string ParticipationTypePaiementAbregeSpecifie = "ParticipationTypePaiementAbregeSpecifie";

        public const string SurprimePermanenteProtectionInvalidite = "SurprimePermanenteProtectionInvalidite";

        public const string InvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple = "InvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple";
        #endregion

        /// <summary>
        /// The array holds the values "CaseTransactionRecurringWidthdrawalMinAge" and
        /// "ElectIncomeVsMinimumAge". The class-qualified and unqualified references resolve to the
        /// same constants. Both are const, so the contents are fixed at compile time and do not
        /// depend on static field initialization order.
        /// </summary>
        public static string[] BlockingValidationRules = new[]
        {
            RuleSetType.CaseTransactionRecurringWidthdrawalMinAge,
            ElectIncomeVsMinimumAge
        };
    }
}
