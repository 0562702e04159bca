/*
 * Maps each validation stage to a fixed list of rule set names taken from RuleSetType, with one
 * static array per stage. Each getter returns its stage's array, so a caller can run only those
 * rule sets. The arrays are built once, when the class is first used, and nothing here changes
 * them afterwards. The three wizard stages have no array, and their getters return a new empty one
 * on every call. Some names sit in two lists: the blocking calculation list repeats two policy
 * rules and one insured rule, so those checks run both before the calculation and in their own
 * stage.
 */
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Rules
{
    /// <summary>
    /// Hands out, for each validation stage, the rule set names the Quanedor validators declare
    /// (RuleSetType). The policy stage runs every policy rule set but those that read calculated
    /// premiums, which the post-calc stage runs, and those of the proposition.
    /// </summary>
    [Bind]
    public class IPAValidationRulesProvider : IIPAValidationRulesProvider
    {
        /// <summary>
        /// A portfolio gets only this one rule set, the check on its description value at save.
        /// </summary>
        private static readonly string[] PortfolioValidationRules =
        {
            RuleSetType.PortFolioHasDescriptionValueSave
        };

        /// <summary>
        /// The largest list: rules on the policy as a whole, from effective-date checks through
        /// fund allocation (RepartitionPlacement...), disability and health-care (SoinsSante...)
        /// rules. PolicyHasEffectiveDateNotNull and PolicyHasMinInsuredCount also appear in
        /// BlockingCalcValidationRules, so both run at two points.
        /// </summary>
        private static readonly string[] PolicyValidationRules =
        {
            RuleSetType.PolicyHasEffectiveDateMinimumDate, RuleSetType.PolicyHasEffectiveDateNotNull, RuleSetType.PolicyHasEffectiveDateNotProhibitedDays,
            RuleSetType.DateEffectiveDifferenteDateDuJour, RuleSetType.OptionAutonomieMontantTotal, RuleSetType.ValidatePolicyMinMaxOwnerCount,
            RuleSetType.PolicyHasMaxInsuredPersMoraleCount, RuleSetType.ValidatePolicyMinMaxCoverageCount, RuleSetType.PolicyHasMinInsuredCount,
            RuleSetType.PolicyFrequenceIsValid, RuleSetType.InsuredCovOptionsCombinationIsValid, RuleSetType.UneSeule_GA_OU_GAE_ParAssure,
            RuleSetType.MinNbJuvenileOnChildInsured, RuleSetType.PolicyOnChildInsured, RuleSetType.Combinaison_GAE_EPI, RuleSetType.GAE_Preneur_Entreprise,
            RuleSetType.UneSeule_AC_OU_FR_ParAssure, RuleSetType.Enfant_Sur_FRE_Peut_Pas_Etre_Sur_AC_OU_FR, RuleSetType.SurprimeAvecOAF, RuleSetType.ValiderMontantOAF,
            RuleSetType.PoliceMontantMaximal, RuleSetType.ValiderAssuresVieUniverselle,
            RuleSetType.RepartitionPlacementIdentiqueParDefaut, RuleSetType.RepartitionPlacementTotal, RuleSetType.RepartitionPlacementFondDouble,
            RuleSetType.RepartitionPlacementAucunFond, RuleSetType.RepartitionPlacementRepartitionAZero, RuleSetType.RepartitionPlacementLimitePlacementMax,
            RuleSetType.RepartitionPlacementPresenceFondIndiciel, RuleSetType.DureeInferieureDureeMax, RuleSetType.DateEtablissementValideVU,
            RuleSetType.MontantTotalMGAgeMineur, RuleSetType.MontantTotalMGAgeAdulte, RuleSetType.UneSeuleProtectionEnStandalone,
            RuleSetType.PresenceProduitCPP, RuleSetType.LimiteAgeCPP, RuleSetType.ValiderPrestations, RuleSetType.ValiderSurprimePrestation,
            RuleSetType.ValiderIntegritePrestation, RuleSetType.ValiderIntegriteAvenants, RuleSetType.ValiderNombreHeureTravaillees,
            RuleSetType.ValiderDuplicatsPeriodes, RuleSetType.ValiderClasseProfessionX, RuleSetType.ValiderClasseProfessionCI,
            RuleSetType.ProfessionSelectionnee, RuleSetType.EnPlateformeInvalidite, RuleSetType.SoloProprioAvenantIPHeuresTravaillees,
            RuleSetType.SoloAssSalaireAvenantIPHeuresTravaillees, RuleSetType.ValiderPeriodePPPH, RuleSetType.ValiderClasseProfesionnellePPPH,
            RuleSetType.ValiderSommeRente, RuleSetType.CombinaisonAvenantInvalidite, RuleSetType.RevenuMinMax, RuleSetType.Accident24hRegimeIndemnisation,
            RuleSetType.ClasseProfessionnelleRegimeIndemnisation, RuleSetType.InvaliditeSoloEssentielAccident24H, RuleSetType.InvaliditeGrpRegroupementContrat,
            RuleSetType.PeriodeAttenteSoloEssentiel, RuleSetType.PeriodeIndemnisationSoloEssentiel, RuleSetType.RenteMensuelleSoloEssentiel,
            RuleSetType.AvenantsTravailDomicile, RuleSetType.SoinsSante, RuleSetType.AdmissibiliteSoinsSante, RuleSetType.SoinsSanteAvecEnfant,
            RuleSetType.SoinsSanteHorsQuebec
        };

        /// <summary>
        /// The rule sets that read the calculated premiums.
        /// </summary>
        private static readonly string[] PolicyPostCalcValidationRules =
        {
            RuleSetType.PolicyHasMinPremiumYearlyModale, RuleSetType.PolicyHasMinPremiumModale, RuleSetType.PolicyHasMinPremiumYearly,
            RuleSetType.PoliceABonMontantEXOsurGarantieEPI
        };

        /// <summary>
        /// Per-insured rules on name, birth date, gender and underwriting class.
        /// InsuredBirthDateNotNullDate is repeated in the blocking list, so a missing birth date is
        /// reported here and also stops the calculation.
        /// </summary>
        private static readonly string[] InsuredValidationRules =
        {
            RuleSetType.InsuredFirstNameCannotBeEmpty, RuleSetType.InsuredLastNameCannotBeEmpty, RuleSetType.InsuredBirthDateNotNullDate,
            RuleSetType.InsuredBirthDateMinimumDBDate, RuleSetType.InsuredBirthDateIsValid, RuleSetType.InsuredGenderNotNull,
            RuleSetType.InsuredGenderValueIsValid, RuleSetType.InsuredUnderwritingClassTypeIsValid, RuleSetType.JuvenilInsuredCoveragesTotalAmountIsValid
        };

        /// <summary>
        /// The entreprise stage has only two rule sets, both keyed on the RaisonSociale fields.
        /// </summary>
        private static readonly string[] EntrepriseValidationRules =
        {
            RuleSetType.EntrepriseRaisonSocialeNomCannotBeEmpty, RuleSetType.EntrepriseTypeRaisonSocialeIsValid
        };

        /// <summary>
        /// Coverage-level rules: insured count, face amount, duration, preferential offer, extra
        /// premiums (Surprime...), special quotes (Cot(t)ationSpeciale...), and disability waiting
        /// and benefit periods. Each name in this list is a rule set of its own, so a caller gets
        /// all of them or filters the list itself.
        /// </summary>
        private static readonly string[] CoverageValidationRules =
        {
            RuleSetType.CoverageHasMinMaxInsuredCount, RuleSetType.JointCoverageHasUniqueInsured, RuleSetType.CoverageFaceAmount, RuleSetType.LimiteAgeGRP,
            RuleSetType.CoverageDuration, RuleSetType.CoverageInsuredPreferentialOfferIsEligible, RuleSetType.PreferentialOfferIsValid,
            RuleSetType.CoverageProtectionIsValid, RuleSetType.InsuredCoverageHasValidGenderForCovProducts, RuleSetType.InsuredCoverageHasValidTobaccoForCovProducts,
            RuleSetType.CoverageSurprimePermanentePourcentageMinMaxValide, RuleSetType.TypeProtectionCoherence, RuleSetType.CoverageSurprimeExoDernierDecesIsEligible,
            RuleSetType.CoverageSurprimePermanenteMontantMinMaxValide, RuleSetType.CoverageSurprimeDureeMinEtMaxIsEligible,
            RuleSetType.CoverageSurprimeCoherenceDureeMontantIsEligible, RuleSetType.CoverageMontantProduitSpecifiqueTropPetit,
            RuleSetType.InsuredCoverageIsEligibleForCovProducts, RuleSetType.CottationSpecialePourcentageAjustementPrimeMinMax,
            RuleSetType.CottationSpecialeDureeAjustementPrimeMinMax, RuleSetType.CottationSpecialePoucentageAjustementCommissionMinMax,
            RuleSetType.CotationSpecialeCodeDePlanValide, RuleSetType.ValiderPeriodeAttenteCongeParentalProprio, RuleSetType.ValiderPeriodeAttenteFemmeEnceinte,
            RuleSetType.InvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple, RuleSetType.InvaliditeValiderPeriodeIndemnisation,
            RuleSetType.ValidationRegleIndemnisation2, RuleSetType.PeriodeAttenteChoixHeuresSemaine2, RuleSetType.PeriodeAttenteChoixHeuresSemaine3,
            RuleSetType.PeriodeIndemnisationAssureEnceinte, RuleSetType.PreneurEntreprisePeriodeIndemnisation, RuleSetType.ValiderSommeRenteSoloEssentiel,
            RuleSetType.InvaliditeSoloEssentielValiderPeriodeIndemnisation, RuleSetType.PeriodeIndemnisationClasseProfessionnelle,
            RuleSetType.PeriodeIndemnisationAgeAssureAccident, RuleSetType.PeriodeIndemnisationAgeAssureMaladie,
            RuleSetType.ValiderIntegritePeriodeIndemnisation, RuleSetType.ValiderIntegritePeriodeAttente
        };

        /// <summary>
        /// Optional benefit stage. It holds the pairwise combination checks Combinaison_OA_GAE and
        /// Combinaison_OS_GAE, while the policy-level Combinaison_GAE_EPI sits in the policy list
        /// instead.
        /// </summary>
        private static readonly string[] OptionalBenefitValidationRules =
        {
            RuleSetType.OptionalBenefitValidAge, RuleSetType.OptionalBenefitAmountIsValid, RuleSetType.AssureNeContientPasSurprimeEtGarantiAssurabilite,
            RuleSetType.AdmissibiliteGarantieSelonProtections, RuleSetType.Combinaison_OA_GAE, RuleSetType.Combinaison_OS_GAE,
            RuleSetType.MaladieGraveUneSeuleOptionGAVouGRPD, RuleSetType.MaladieGraveUneSeuleOptionAutonomieOuSante
        };

        /// <summary>
        /// Coverage option stage, split between the health options (Sante) and the autonomy option.
        /// OptionAutonomieMontantTotal is not here but in the policy list, so the total check runs
        /// with the policy stage rather than with the options.
        /// </summary>
        private static readonly string[] CoverageOptionValidationRules =
        {
            RuleSetType.CoverageOptionSanteMontantParAssureMinMax, RuleSetType.CoverageOptionSanteMontantParProtectionMinMax,
            RuleSetType.CoverageOptionAdmissibiliteAssure, RuleSetType.OptionSanteSurprimePermanentePourcentageMinMaxValide,
            RuleSetType.OptionAutonomieMontantDoitEtreDuBonMultiple, RuleSetType.OptionAutonomieMontantMinMax,
            RuleSetType.OptionAutonomieMontantMinProtection, RuleSetType.OptionAutonomieSurprimeProtection
        };

        /// <summary>
        /// Rules on each insured's link to a coverage: age, gender, tobacco, class and amount, plus
        /// the permanent and temporary extra premium checks at the insured level.
        /// </summary>
        private static readonly string[] InsuredCoverageValidationRules =
        {
            RuleSetType.InsuredCoverageHasValidAge, RuleSetType.InsuredCoverageHasValidGender, RuleSetType.InsuredCoverageHasValidTobacco,
            RuleSetType.InsuredCoverageHasValidUnderwritingClass, RuleSetType.InsuredCoverageHasValidAmount, RuleSetType.InsuredCoverageIsEligible,
            RuleSetType.InsuredSurprimePermanentePourcentageMinMaxValide, RuleSetType.InsuredSurprimePermanenteMontantMinMaxValide,
            RuleSetType.InsuredSurprimeDureeMinEtMaxIsEligible, RuleSetType.InsuredSurprimeCoherenceDureeMontantIsEligible,
            RuleSetType.InsuredCoverageClassPrefCoherente, RuleSetType.InsuredSurprimeClassePreferentielleIsEligible,
            RuleSetType.InsuredSurprimeExoDernierDecesIsEligible
        };

        /// <summary>
        /// Savings stage (Epargne): deposit limits and modes, tax and return rate bounds, lump-sum
        /// deposit and withdrawal amounts.
        /// </summary>
        private static readonly string[] EpargneValidationRules =
        {
            RuleSetType.LimitesMontantDepotVU, RuleSetType.LimitesDureeDepotVU, RuleSetType.LimitesTauxImpotVU, RuleSetType.CoherenceModeDepotVU,
            RuleSetType.CoherenceDureeDepotNbPeriodeDepotPersonnalise, RuleSetType.CoherenceModeDepotEtDepotPersonnalise, RuleSetType.DepotMinMaxTauxImpot,
            RuleSetType.EpargneMinMaxTauxRendementInitial, RuleSetType.EpargneMinMaxTauxCompteTransitoire, RuleSetType.EpargneDureeRendementInitial,
            RuleSetType.EpargneMinMaxTauxRendementFinal, RuleSetType.EpargneTauxRendementFinal, RuleSetType.EpargneCoherenceDureesVFDureesProjection,
            RuleSetType.EpargneMontantVersementForfaitaire, RuleSetType.EpargneMontantRetrait
        };

        /// <summary>
        /// Participation stage, handed out by ObtenirParticipationRegles rather than by a Get...
        /// method.
        /// </summary>
        private static readonly string[] ParticipationValidationRules =
        {
            RuleSetType.ParticipationMinMaxTauxImpot, RuleSetType.ParticipationFrequencePrime, RuleSetType.ParticipationCodePaiementAbregeEnReductionPrimeAnnuelle,
            RuleSetType.ParticipationTypePaiementAbregeSpecifie, RuleSetType.ParticipationPaiementAbregeSpecifie,
            RuleSetType.ParticipationMontantAssuranceTotalEntreMinMaxProtection, RuleSetType.ParticipationProtectionPrincipaleATransfo,
            RuleSetType.ParticipationDureeInvalidePourPaiementAbrege
        };

        /// <summary>
        /// Case transaction rules used while editing. The field-presence checks that apply at save
        /// are kept apart in SaveCaseTransactionValidationRules, so a caller that wants both must
        /// ask for both lists.
        /// </summary>
        private static readonly string[] CaseTransactionValidationRules =
        {
            RuleSetType.MarginalTaxRate, RuleSetType.LoanInterestIsUnderMaximum, RuleSetType.LoanInterestIsOverMinimum,
            RuleSetType.TransactionAmountIsOverMinimum, RuleSetType.TransactionStartSmallerThanEnd, RuleSetType.LoanAndWithdrawalTransactionStartYearIsOverMinimum
        };

        /// <summary>
        /// Save-time case transaction rules: each amount, age and year field named here must be
        /// filled, plus the subtype-versus-plan-type and one-time withdrawal checks.
        /// </summary>
        private static readonly string[] SaveCaseTransactionValidationRules =
        {
            RuleSetType.CaseTransactionAmountIsNotNullOnSave, RuleSetType.CaseTransactionStartAgeIsNotNullOnSave, RuleSetType.CaseTransactionStartYearIsNotNullOnSave,
            RuleSetType.CaseTransactionEndAgeIsNotNullOnSave, RuleSetType.CaseTransactionEndYearIsNotNullOnSave, RuleSetType.CaseTransactionSubTypeVsPlanTypeOnSave,
            RuleSetType.CaseTransactionOneTimeWithdrawalVsMaximumAge
        };

        /// <summary>
        /// Without a valid effective date or insured the calculation cannot run.
        /// </summary>
        private static readonly string[] BlockingCalcValidationRules =
        {
            RuleSetType.PolicyHasEffectiveDateNotNull, RuleSetType.PolicyHasMinInsuredCount, RuleSetType.InsuredBirthDateNotNullDate
        };

        /// <summary>
        /// Only two rule sets, both about the proposition. A caller must ask for them through
        /// GetPropositionValidationRules, because the policy list does not contain them.
        /// </summary>
        private static readonly string[] PropositionValidationRules =
        {
            RuleSetType.NouvellePropoExiste, RuleSetType.IllustrationValidePourPropo
        };

        /// <summary>
        /// Occupational information stage. AdmissibiliteSoloEssentiel lives here, not beside the
        /// other SoloEssentiel rules in the policy and coverage lists.
        /// </summary>
        private static readonly string[] RenseignementsProfessionnelsValidationRules =
        {
            RuleSetType.ValiderSituationEmploiVSAssuranceEmploi, RuleSetType.ValiderSituationEmploi, RuleSetType.AdmissibiliteSoloEssentiel,
            RuleSetType.ValiderIntegriteClasseReleve
        };

        /// <summary>
        /// Each getter returns the shared static array itself, not a copy. A caller that writes
        /// into the result therefore changes the list that every later caller sees.
        /// </summary>
        public string[] GetPortfolioValidationRules() => PortfolioValidationRules;
        public string[] GetPolicyValidationRules() => PolicyValidationRules;
        /// <summary>
        /// This list is kept apart from GetPolicyValidationRules, so a caller that wants every
        /// policy check after the calculation must run both lists.
        /// </summary>
        public string[] GetPolicyPostCalcValidationRules() => PolicyPostCalcValidationRules;
        public string[] GetInsuredValidationRules() => InsuredValidationRules;
        public string[] GetEntrepriseValidationRules() => EntrepriseValidationRules;
        public string[] GetCoverageValidationRules() => CoverageValidationRules;
        public string[] GetCoverageOptionValidationRules() => CoverageOptionValidationRules;
        public string[] GetCaseTransactionValidationRules() => CaseTransactionValidationRules;
        public string[] GetOptionalBenefitValidationRules() => OptionalBenefitValidationRules;
        public string[] GetInsuredCoverageValidationRules() => InsuredCoverageValidationRules;
        public string[] GetEpargneValidationRules() => EpargneValidationRules;
        /// <summary>
        /// Same pattern as the Get... methods under a French name; it returns the participation
        /// list.
        /// </summary>
        public string[] ObtenirParticipationRegles() => ParticipationValidationRules;
        public string[] GetSaveCaseTransactionValidationRules() => SaveCaseTransactionValidationRules;
        /// <summary>
        /// The three wizard stages have no rule sets. Each call builds a new empty array, so
        /// running them validates nothing and reports no error.
        /// </summary>
        public string[] GetIncomeGoalWizardValidationRules() => new string[] { };
        public string[] GetDepositSolveWizardValidationRules() => new string[] { };
        public string[] GetDepositStrategyWizardValidationRules() => new string[] { };
        /// <summary>
        /// Returns the three-name blocking list, whose entries also appear in the policy and
        /// insured lists.
        /// </summary>
        public string[] GetBlockingCalcValidationsRules() => BlockingCalcValidationRules;
        public string[] GetPropositionValidationRules() => PropositionValidationRules;
        public string[] GetRenseignementsProfessionnelsValidationRules() => RenseignementsProfessionnelsValidationRules;
    }
}
