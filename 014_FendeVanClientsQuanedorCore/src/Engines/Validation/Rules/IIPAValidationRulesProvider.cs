
/*
 * Supplies validation rule names as plain strings. IIPAValidationRulesProvider has one
 * parameterless member per validation target or stage, each returning a string array. RuleSetType
 * holds public const strings that each name one rule set. Nothing here ties a constant to a
 * provider member, so the implementing class decides which names each array holds. Because the
 * fields are const, their values are compiled into every referencing assembly, and changing one
 * requires rebuilding those callers.
 */
namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Rules
{
    /// <summary>
    /// No member takes an argument, so the returned arrays cannot depend on data passed through
    /// this contract; the signatures also do not say whether an array may be empty or null, so
    /// callers should not assume either.
    /// </summary>
    public interface IIPAValidationRulesProvider
    {
        string[] GetPortfolioValidationRules();
        string[] GetPolicyValidationRules();
        /// <summary>
        /// GetPolicyPostCalcValidationRules returns an array separate from
        /// GetPolicyValidationRules, so a name listed in one is not returned by the other unless
        /// the implementing class lists it in both.
        /// </summary>
        string[] GetPolicyPostCalcValidationRules();
        string[] GetInsuredValidationRules();
        string[] GetEntrepriseValidationRules();
        string[] GetCoverageValidationRules();
        string[] GetCoverageOptionValidationRules();
        string[] GetCaseTransactionValidationRules();
        string[] GetOptionalBenefitValidationRules();
        string[] GetInsuredCoverageValidationRules();
        string[] GetEpargneValidationRules();
        /// <summary>
        /// ObtenirParticipationRegles has the same shape as its neighbours but not their
        /// Get...ValidationRules naming, so a search of members by that pattern misses it.
        /// </summary>
        string[] ObtenirParticipationRegles();
        string[] GetSaveCaseTransactionValidationRules();
        string[] GetIncomeGoalWizardValidationRules();
        string[] GetDepositSolveWizardValidationRules();
        string[] GetDepositStrategyWizardValidationRules();
        /// <summary>
        /// GetBlockingCalcValidationsRules spells Validations in the plural, unlike the other
        /// members; calls must use that exact spelling.
        /// </summary>
        string[] GetBlockingCalcValidationsRules();
        string[] GetPropositionValidationRules();
        /// <summary>
        /// Members of this interface have no default body, so adding one here forces every
        /// implementing class to provide it.
        /// </summary>
        string[] GetRenseignementsProfessionnelsValidationRules();
    }

    /// <summary>
    /// Each value, not the field name, is what code comparing rule-set names sees; string equality
    /// with == is ordinal and case-sensitive, so values must be used exactly as written and kept
    /// distinct, since two fields holding the same string would name one rule set.
    /// </summary>
    public static class RuleSetType
    {
        /// <summary>
        /// PortFolioHasDescriptionValueSave is a prefix of the SaveAs value below, so exact
        /// comparison keeps the two apart while StartsWith matching would not; the value also
        /// spells PortFolio with a capital F, which a case-sensitive match requires.
        /// </summary>
        public const string PortFolioHasDescriptionValueSave = "PortFolioHasDescriptionValueSave";
        public const string PortFolioHasDescriptionValueSaveAs = "PortFolioHasDescriptionValueSaveAs";
        

        /// <summary>
        /// PolicyHasMinPremiumYearlyModale is a value of its own, not a union of
        /// PolicyHasMinPremiumModale and PolicyHasMinPremiumYearly; string comparison does not
        /// relate the three.
        /// </summary>
        public const string PolicyHasMinPremiumYearlyModale = "PolicyHasMinPremiumYearlyModale";

        /// <summary>
        /// The value keeps the mixed casing EXOsur inside it, which a case-sensitive comparison
        /// must match exactly.
        /// </summary>
        public const string PoliceABonMontantEXOsurGarantieEPI = "PoliceABonMontantEXOsurGarantieEPI";


        public const string PolicyHasMinPremiumModale = "PolicyHasMinPremiumModale";
        public const string PolicyHasMinPremiumYearly = "PolicyHasMinPremiumYearly";

        /// <summary>
        /// These four Insured checks have ForCovProducts counterparts further down;
        /// InsuredCoverageHasValidAge, for example, is a prefix of
        /// InsuredCoverageHasValidAgeForCovProducts, so only exact comparison separates them.
        /// </summary>
        public const string InsuredCoverageHasValidAge = "InsuredCoverageHasValidAge";
        public const string InsuredCoverageHasValidGender = "InsuredCoverageHasValidGender";
        public const string InsuredCoverageHasValidTobacco = "InsuredCoverageHasValidTobacco";
        public const string InsuredCoverageHasValidUnderwritingClass = "InsuredCoverageHasValidUnderwritingClass";

        public const string PresenceProduitCPP = "PresenceProduitCPP";
        public const string LimiteAgeCPP = "LimiteAgeCPP";
        public const string MaxPrestationsInvalidite = "MaxPrestationsInvalidite";

        /// <summary>
        /// The value is IntegriteAvenants, without the Valider prefix of the field name, so
        /// searching quoted strings for ValiderIntegriteAvenants finds nothing.
        /// </summary>
        public const string ValiderIntegriteAvenants = "IntegriteAvenants";

        public const string ValiderNombreHeureTravaillees = "ValiderNombreHeureTravaillees";

        public const string ValiderDuplicatsPeriodes = "ValiderDuplicatsPeriodes";

        public const string ValiderClasseProfessionX = "ValiderClasseProfessionX";
        public const string ValiderClasseProfessionCI = "ValiderClasseProfessionCI";
        public const string ProfessionSelectionnee = "ProfessionSelectionnee";
        public const string EnPlateformeInvalidite = "EnPlateformeInvalidite";
        public const string ValiderPeriodeAttenteCongeParentalProprio = "ValiderPeriodeAttenteCongeParentalProprio";
        public const string ValiderPeriodeAttenteFemmeEnceinte = "ValiderPeriodeAttenteFemmeEnceinte";

        public const string SoloProprioAvenantIPHeuresTravaillees = "SoloProprioAvenantIPHeuresTravaillees";
        public const string SoloAssSalaireAvenantIPHeuresTravaillees = "SoloAssSalaireAvenantIPHeuresTravaillees";

        public const string InvaliditeValiderPeriodeIndemnisation = "InvaliditeValiderPeriodeIndemnisation";
        /// <summary>
        /// ValidationRegleIndemnisation2 has no unnumbered ValidationRegleIndemnisation among these
        /// fields; the trailing digit is simply part of the name.
        /// </summary>
        public const string ValidationRegleIndemnisation2 = "ValidationRegleIndemnisation2";
        public const string InvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple = "InvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple";
        public const string ValiderPeriodePPPH = "ValiderPeriodePPPH";
        public const string ValiderClasseProfesionnellePPPH = "ValiderClasseProfesionnellePPPH";
        /// <summary>
        /// The Semaine2 and Semaine3 values differ only in their last character, and no Semaine1
        /// field exists here; a one-character slip selects the other rule set.
        /// </summary>
        public const string PeriodeAttenteChoixHeuresSemaine2 = "PeriodeAttenteChoixHeuresSemaine2";
        public const string PeriodeAttenteChoixHeuresSemaine3 = "PeriodeAttenteChoixHeuresSemaine3";
        public const string ValiderSommeRente = "ValiderSommeRente";

        public const string CombinaisonAvenantInvalidite = "CombinaisonAvenantInvalidite";

        /// <summary>
        /// These five values sit together but share no prefix, so their grouping exists only in
        /// source layout, which code comparing names cannot see.
        /// </summary>
        public const string RevenuMinMax = "RevenuMinMax";
        public const string Accident24hRegimeIndemnisation = "Accident24hRegimeIndemnisation";
        public const string ClasseProfessionnelleRegimeIndemnisation = "ClasseProfessionnelleRegimeIndemnisation";
        public const string PeriodeIndemnisationAssureEnceinte = "PeriodeIndemnisationAssureEnceinte";
        public const string PreneurEntreprisePeriodeIndemnisation = "PreneurEntreprisePeriodeIndemnisation";

        /// <summary>
        /// ValiderSommeRenteSoloEssentiel extends ValiderSommeRente declared above, which is a
        /// prefix of it; exact comparison keeps the SoloEssentiel rule set separate.
        /// </summary>
        public const string ValiderSommeRenteSoloEssentiel = "ValiderSommeRenteSoloEssentiel";
        public const string InvaliditeSoloEssentielValiderPeriodeIndemnisation = "InvaliditeSoloEssentielValiderPeriodeIndemnisation";
        public const string InvaliditeSoloEssentielAccident24H = "InvaliditeSoloEssentielAccident24H";
        /// <summary>
        /// InvaliditeGrpRegroupementContrat and MMAProfessionsARisque sit inside the SoloEssentiel
        /// block without that suffix; position in this class has no effect in code.
        /// </summary>
        public const string InvaliditeGrpRegroupementContrat = "InvaliditeGrpRegroupementContrat";
        public const string MMAProfessionsARisque = "MMAProfessionsARisque";
        public const string PeriodeAttenteSoloEssentiel = "PeriodeAttenteSoloEssentiel";
        public const string PeriodeIndemnisationSoloEssentiel = "PeriodeIndemnisationSoloEssentiel";
        public const string RenteMensuelleSoloEssentiel = "RenteMensuelleSoloEssentiel";

        public const string PeriodeIndemnisationClasseProfessionnelle = "PeriodeIndemnisationClasseProfessionnelle";

        /// <summary>
        /// The Accident and Maladie values differ only in their last word, so each rule set must be
        /// requested by its full string.
        /// </summary>
        public const string PeriodeIndemnisationAgeAssureAccident = "PeriodeIndemnisationAgeAssureAccident";
        public const string PeriodeIndemnisationAgeAssureMaladie = "PeriodeIndemnisationAgeAssureMaladie";

        public const string AvenantsTravailDomicile = "AvenantsTravailDomicile";

        public const string ValiderIntegritePeriodeIndemnisation = "ValiderIntegritePeriodeIndemnisation";
        public const string ValiderIntegritePeriodeAttente = "ValiderIntegritePeriodeAttente";

        /// <summary>
        /// SoinsSante is a prefix of SoinsSanteAvecEnfant and SoinsSanteHorsQuebec, so any
        /// prefix-based lookup for it would also catch those two; exact comparison does not.
        /// </summary>
        public const string SoinsSante = "SoinsSante";
        public const string SoinsSanteAvecEnfant = "SoinsSanteAvecEnfant";
        public const string AdmissibiliteSoinsSante = "AdmissibiliteSoinsSante";
        public const string SoinsSanteHorsQuebec = "SoinsSanteHorsQuebec";

        public const string InsuredCoverageHasValidAgeForCovProducts = "InsuredCoverageHasValidAgeForCovProducts";
        public const string InsuredCoverageHasValidGenderForCovProducts = "InsuredCoverageHasValidGenderForCovProducts";
        public const string InsuredCoverageHasValidTobaccoForCovProducts = "InsuredCoverageHasValidTobaccoForCovProducts";
        public const string InsuredCoverageHasValidUnderwritingClassForCovProducts = "InsuredCoverageHasValidUnderwritingClassForCovProducts";
        /// <summary>
        /// InsuredCoverageIsEligibleForCovProducts pairs with InsuredCoverageIsEligible further
        /// down, which is again a prefix of it.
        /// </summary>
        public const string InsuredCoverageIsEligibleForCovProducts   = "InsuredCoverageIsEligibleForCovProducts";

        public const string ValidationChangementProduitOuMontantContexte_5_3_5 = "ValidationChangementProduitOuMontantContexte_5_3_5";
        /// <summary>
        /// The Insured surcharge values here mirror the Coverage surcharge values further down,
        /// differing in their leading word; swapping that word yields the other rule set's name.
        /// </summary>
        public const string InsuredSurprimePermanentePourcentageMinMaxValide = "InsuredSurprimePermanentePourcentageMinMaxValide";
        public const string InsuredSurprimePermanenteMontantMinMaxValide = "InsuredSurprimePermanenteMontantMinMaxValide";
        public const string InsuredSurprimeDureeMinEtMaxIsEligible = "InsuredSurprimeDureeMinEtMaxIsEligible";
       
        public const string InsuredSurprimeCoherenceDureeMontantIsEligible = "InsuredSurprimeCoherenceDureeMontantIsEligible";
        public const string InsuredCoverageClassPrefCoherente = "InsuredCoverageClassPrefCoherente";
        /// <summary>
        /// The value InsuredSurprimeClassePreferentielle drops the IsEligible ending of the field
        /// name, so field name and string cannot be used interchangeably.
        /// </summary>
        public const string InsuredSurprimeClassePreferentielleIsEligible = "InsuredSurprimeClassePreferentielle";
        public const string InsuredSurprimeExoDernierDecesIsEligible = "InsuredSurprimeExoDernierDecesIsEligible";
        public const string InsuredCoverageHasValidAmount = "InsuredCoverageHasValidAmount";
        public const string InsuredCoverageIsEligible = "InsuredCoverageIsEligible";
        /// <summary>
        /// The three PolicyHasEffectiveDate values and DateEffectiveDifferenteDateDuJour are
        /// separate names; none is a prefix or substring of another.
        /// </summary>
        public const string PolicyHasEffectiveDateMinimumDate = "PolicyHasEffectiveDateMinimumDate";
        public const string PolicyHasEffectiveDateNotProhibitedDays = "PolicyHasEffectiveDateNotProhibitedDays";
        public const string PolicyHasEffectiveDateNotNull = "PolicyHasEffectiveDateNotNull";
        public const string DateEffectiveDifferenteDateDuJour = "DateEffectiveDifferenteDateDuJour";

        /// <summary>
        /// OptionAutonomieMontantTotal belongs by prefix to the OptionAutonomie values declared
        /// further down, though it is placed here.
        /// </summary>
        public const string OptionAutonomieMontantTotal = "OptionAutonomieMontantTotal";

        public const string PolicyHasMinInsuredCount = "PolicyHasMinInsuredCount";
        public const string PolicyHasMaxInsuredPersMoraleCount = "PolicyHasMaxInsuredPersMoraleCount";

        public const string ValidatePolicyMinMaxCoverageCount = "ValidatePolicyMinMaxCoverageCount";

        public const string CoverageFrequenceIsValid = "CoverageFrequenceIsValid";
        public const string CoveragePlateformeIsValid = "CoveragePlateformeIsValid";

        public const string MinNbJuvenileOnChildInsured = "MinNbJuvenileOnChildInsured";
        public const string PolicyOnChildInsured = "PolicyOnChildInsured";
        public const string Combinaison_GAE_EPI = "Combinaison_GAE_EPI";
        public const string GAE_Preneur_Entreprise = "GAE_Preneur_Entreprise";
        /// <summary>
        /// Underscores inside these values are part of the strings, so a name typed with spaces or
        /// camel case instead would not match.
        /// </summary>
        public const string UneSeule_AC_OU_FR_ParAssure = "UneSeule_AC_OU_FR_ParAssure";
        public const string Enfant_Sur_FRE_Peut_Pas_Etre_Sur_AC_OU_FR = "Enfant_Sur_FRE_Peut_Pas_Etre_Sur_AC_OU_FR";
        /// <summary>
        /// SurprimeAvecOAF, ValiderMontantOAF and ValiderIntegriteMontantOAF share only the OAF
        /// ending; none is a prefix of another.
        /// </summary>
        public const string SurprimeAvecOAF = "SurprimeAvecOAF";
        public const string ValiderMontantOAF = "ValiderMontantOAF";
        public const string ValiderIntegriteMontantOAF = "ValiderIntegriteMontantOAF";

        /// <summary>
        /// The value PolicyHasMinMaxOwnerCount differs from the field name, whereas
        /// ValidatePolicyMinMaxCoverageCount above keeps its field name as its value; for example,
        /// searching quoted strings for ValidatePolicyMinMaxOwnerCount finds nothing.
        /// </summary>
        public const string ValidatePolicyMinMaxOwnerCount = "PolicyHasMinMaxOwnerCount";
        public const string PolicyFrequenceIsValid = "PolicyFrequenceIsValid";
        public const string PolicyFamilleIsValid = "PolicyFamilleIsValid";

        public const string PoliceMontantMaximal = "PoliceMontantMaximal";

        public const string IllustrationValidePourPropo = "IllustrationValidePourPropo";


        //Vie universelle
        public const string ValiderAssuresVieUniverselle = "ValiderAssuresVieUniverselle";
        /// <summary>
        /// LimitesMontantDepotVU, LimitesDureeDepotVU and LimitesTauxImpotVU are three values;
        /// DepotMinMaxTauxImpot and ParticipationMinMaxTauxImpot further down are different strings
        /// again, so each tax-rate check is selected on its own.
        /// </summary>
        public const string LimitesMontantDepotVU = "LimitesMontantDepotVU";
        public const string LimitesDureeDepotVU = "LimitesDureeDepotVU";
        public const string LimitesTauxImpotVU = "LimitesTauxImpotVU";
        public const string CoherenceModeDepotVU = "CoherenceModeDepotVU";
        public const string CoherenceDureeDepotNbPeriodeDepotPersonnalise = "CoherenceDureeDepotNbPeriodeDepotPersonnalise";
        public const string CoherenceModeDepotEtDepotPersonnalise = "CoherenceModeDepotEtDepotPersonnalise";
        public const string DateEtablissementValideVU = "DateEtablissementValideVU";

        // PRESTATION
        public const string ValiderPrestations = "ValiderPrestations";
        /// <summary>
        /// ValiderSurprimePrestation and ValiderIntegritePrestation follow ValiderPrestations but
        /// do not extend it: ValiderPrestations ends in s, so it is not a prefix of either.
        /// </summary>
        public const string ValiderSurprimePrestation = "ValiderSurprimePrestation";
        public const string ValiderIntegritePrestation = "ValiderIntegritePrestation";

        // Proposition
        public const string NouvellePropoExiste = "NouvellePropoExiste";

        /// <summary>
        /// Each insured field gets several rule sets; the birth date alone has
        /// InsuredBirthDateNotNullDate, InsuredBirthDateMinimumDBDate and InsuredBirthDateIsValid
        /// as three separate values.
        /// </summary>
        public const string InsuredFirstNameCannotBeEmpty = "InsuredFirstNameCannotBeEmpty";
        public const string InsuredLastNameCannotBeEmpty = "InsuredLastNameCannotBeEmpty";
        public const string InsuredBirthDateNotNullDate = "InsuredBirthDateNotNullDate";
        public const string InsuredBirthDateMinimumDBDate = "InsuredBirthDateMinimumDBDate";
        public const string InsuredBirthDateIsValid = "InsuredBirthDateIsValid";
        public const string InsuredGenderNotNull = "InsuredGenderNotNull";
        public const string InsuredGenderValueIsValid = "InsuredGenderValueIsValid";
        /// <summary>
        /// The value InsuredUnderwritingClassType lacks the IsValid ending of the field name,
        /// whereas InsuredGenderValueIsValid above keeps field name and value equal.
        /// </summary>
        public const string InsuredUnderwritingClassTypeIsValid = "InsuredUnderwritingClassType";
        public const string InsuredRateChanged = "InsuredRateChanged";

        public const string InsuredCovOptionsCombinationIsValid = "InsuredCovOptionsCombinationIsValid";
        public const string UneSeule_GA_OU_GAE_ParAssure = "UneSeule_GA_OU_GAE_ParAssure";

        /// <summary>
        /// Both field and value spell Juvenil without a final e, unlike
        /// MinNbJuvenileOnChildInsured, so searching for Juvenile misses this entry.
        /// </summary>
        public const string JuvenilInsuredCoveragesTotalAmountIsValid = "JuvenilInsuredCoveragesTotalAmountIsValid";

        public const string EntrepriseRaisonSocialeNomCannotBeEmpty = "EntrepriseRaisonSocialeNomCannotBeEmpty";
        public const string EntrepriseTypeRaisonSocialeIsValid = "EntrepriseTypeRaisonSocialeIsValid";

        public const string CoverageHasMinMaxInsuredCount = "CoverageHasMinMaxInsuredCount";
        public const string JointCoverageHasUniqueInsured = "JointCoverageHasUniqueInsured";
        public const string CoverageInsuredAgeIsEligible = "CoverageInsuredAgeIsEligible";
        /// <summary>
        /// The value CoverageHasFaceAmount differs from the field name CoverageFaceAmount; the
        /// string is what comparisons see.
        /// </summary>
        public const string CoverageFaceAmount = "CoverageHasFaceAmount";
        /// <summary>
        /// LimiteAgeGRP and CoverageDuration sit among the Coverage checks, but only
        /// CoverageDuration carries the Coverage prefix.
        /// </summary>
        public const string LimiteAgeGRP = "LimiteAgeGRP";
        public const string CoverageDuration = "CoverageDuration";
        public const string CoverageInsuredPreferentialOfferIsEligible = "CoverageInsuredPreferentialOfferIsEligible";
        public const string PreferentialOfferIsValid = "PreferentialOfferIsValid";
        public const string CoverageProtectionIsValid = "CoverageProtectionIsValid";
        public const string CoverageUnderWritingClassIsValid = "CoverageUnderWritingClassIsValid";

        /// <summary>
        /// Coverage-level surcharge checks match the Insured surcharge rule sets from
        /// InsuredSurprimePermanentePourcentageMinMaxValide onward, but the values differ and are not
        /// interchangeable.
        /// </summary>
        public const string CoverageSurprimePermanentePourcentageMinMaxValide = "CoverageSurprimePermanentePourcentageMinMaxValide";
        public const string CoverageSurprimePermanenteMontantMinMaxValide = "CoverageSurprimePermanenteMontantMinMaxValide";
        public const string CoverageSurprimeDureeMinEtMaxIsEligible = "CoverageSurprimeDureeMinEtMaxIsEligible";
        public const string CoverageSurprimeCoherenceDureeMontantIsEligible = "CoverageSurprimeCoherenceDureeMontantIsEligible";
        /// <summary>
        /// TypeProtectionCoherence sits inside the Coverage surcharge block but has neither the
        /// prefix nor surcharge wording; its value equals its field name.
        /// </summary>
        public const string TypeProtectionCoherence = "TypeProtectionCoherence";
        public const string CoverageSurprimeExoDernierDecesIsEligible = "CoverageSurprimeExoDernierDecesIsEligible";
        public const string CoverageMontantProduitSpecifiqueTropPetit = "CoverageMontantProduitSpecifiqueTropPetit";
        /// <summary>
        /// CoverageOptionSanteMontantParAssureMinMax and
        /// CoverageOptionSanteMontantParProtectionMinMax differ only at ParAssure versus
        /// ParProtection, so each must be named in full.
        /// </summary>
        public const string CoverageOptionSanteMontantParAssureMinMax = "CoverageOptionSanteMontantParAssureMinMax";

        public const string CoverageOptionSanteMontantParProtectionMinMax = "CoverageOptionSanteMontantParProtectionMinMax";
        public const string CoverageOptionAdmissibiliteAssure = "CoverageOptionAdmissibiliteAssure";

        /// <summary>
        /// OptionSante has only this percentage surcharge value, with no amount or duration
        /// counterparts like the Insured and Coverage sets have.
        /// </summary>
        public const string OptionSanteSurprimePermanentePourcentageMinMaxValide = "OptionSanteSurprimePermanentePourcentageMinMaxValide";
        public const string OptionAutonomieMontantDoitEtreDuBonMultiple = "OptionAutonomieMontantDoitEtreDuBonMultiple";
        public const string OptionAutonomieMontantMinMax = "OptionAutonomieMontantMinMax";
        public const string OptionAutonomieMontantMinProtection = "OptionAutonomieMontantMinProtection";
        public const string OptionAutonomieSurprimeProtection = "OptionAutonomieSurprimeProtection";
        /// <summary>
        /// The two MaladieGraveUneSeuleOption values share that prefix and differ after it; each is
        /// its own rule set.
        /// </summary>
        public const string MaladieGraveUneSeuleOptionGAVouGRPD = "MaladieGraveUneSeuleOptionGAVouGRPD";
        public const string MaladieGraveUneSeuleOptionAutonomieOuSante = "MaladieGraveUneSeuleOptionAutonomieOuSante";

        /// <summary>
        /// Three fields here begin with Cottation and one with Cotation, with values matching the
        /// field names, so a text search needs both spellings to find the group.
        /// </summary>
        public const string CottationSpecialePourcentageAjustementPrimeMinMax = "CottationSpecialePourcentageAjustementPrimeMinMax";
        public const string CottationSpecialeDureeAjustementPrimeMinMax = "CottationSpecialeDureeAjustementPrimeMinMax";
        public const string CottationSpecialePoucentageAjustementCommissionMinMax = "CottationSpecialePoucentageAjustementCommissionMinMax";
        public const string CotationSpecialeCodeDePlanValide = "CotationSpecialeCodeDePlanValide";

        public const string DepotMinMaxTauxImpot = "DepotMinMaxTauxImpot";

        public const string EpargneMinMaxTauxRendementInitial = "EpargneMinMaxTauxRendementInitial";
        public const string EpargneMinMaxTauxCompteTransitoire = "EpargneMinMaxTauxCompteTransitoire";

        public const string EpargneDureeRendementInitial = "EpargneDureeRendementInitial";
        /// <summary>
        /// EpargneMinMaxTauxRendementFinal and EpargneTauxRendementFinal differ only by MinMax, and
        /// the shorter one is not a prefix of the longer.
        /// </summary>
        public const string EpargneMinMaxTauxRendementFinal = "EpargneMinMaxTauxRendementFinal";
        public const string EpargneTauxRendementFinal = "EpargneTauxRendementFinal";
        public const string EpargneCoherenceDureesVFDureesProjection = "EpargneCoherenceDureesVFDureesProjection";
        public const string EpargneMontantVersementForfaitaire = "EpargneMontantVersementForfaitaire";
        public const string EpargneMontantRetrait = "EpargneMontantRetrait";


        /// <summary>
        /// All seven RepartitionPlacement values share that prefix, so matching on it as a prefix
        /// selects the whole group.
        /// </summary>
        public const string RepartitionPlacementIdentiqueParDefaut = "RepartitionPlacementIdentiqueParDefaut";
        public const string RepartitionPlacementTotal = "RepartitionPlacementTotal";
        public const string RepartitionPlacementFondDouble = "RepartitionPlacementFondDouble";
        public const string RepartitionPlacementAucunFond = "RepartitionPlacementAucunFond";
        /// <summary>
        /// The value RepartitionPlacementPlacementAZero repeats Placement where the field name has
        /// RepartitionAZero; code must use the value as written.
        /// </summary>
        public const string RepartitionPlacementRepartitionAZero = "RepartitionPlacementPlacementAZero";
        public const string RepartitionPlacementLimitePlacementMax = "RepartitionPlacementLimitePlacementMax";
        public const string RepartitionPlacementPresenceFondIndiciel = "RepartitionPlacementPresenceFondIndiciel";

        /// <summary>
        /// DureeInferieureDureeMax has no Participation prefix although it heads the Participation
        /// block.
        /// </summary>
        public const string DureeInferieureDureeMax = "DureeInferieureDureeMax";
        public const string ParticipationMinMaxTauxImpot = "ParticipationMinMaxTauxImpot";
        public const string ParticipationFrequencePrime = "ParticipationFrequencePrime";
        public const string ParticipationCodePaiementAbregeEnReductionPrimeAnnuelle = "ParticipationCodePaiementAbregeEnReductionPrimeAnnuelle";
        public const string ParticipationTypePaiementAbregeSpecifie = "ParticipationTypePaiementAbregeSpecifie";
        public const string ParticipationPaiementAbregeSpecifie = "ParticipationPaiementAbregeSpecifie";
        public const string ParticipationMontantAssuranceTotalEntreMinMaxProtection = "ParticipationMontantAssuranceTotalEntreMinMaxProtection";
        public const string ParticipationProtectionPrincipaleATransfo = "ParticipationProtectionPrincipaleATransfo";
        public const string ParticipationDureeInvalidePourPaiementAbrege = "ParticipationDureeInvalidePourPaiementAbrege";

        /// <summary>
        /// LoanInterestIsUnderMaximum and LoanInterestIsOverMinimum are separate values, so a
        /// caller wanting both bounds must name both.
        /// </summary>
        public const string MarginalTaxRate = "MarginalTaxRate";
        public const string LoanInterestIsUnderMaximum = "LoanInterestIsUnderMaximum";
        public const string LoanInterestIsOverMinimum = "LoanInterestIsOverMinimum";
        public const string TransactionAmountIsOverMinimum = "TransactionAmountIsOverMinimum";
        public const string TransactionStartSmallerThanEnd = "TransactionStartSmallerThanEnd";
        public const string LoanAndWithdrawalTransactionStartYearIsOverMinimum = "LoanAndWithdrawalTransactionStartYearIsOverMinimum";

        //Cas VALVIVIO
        public const string CaseTransactionAmountIsNotNullOnSave = "CaseTransactionAmountIsNotNullOnSave";
        public const string CaseTransactionStartAgeIsNotNullOnSave = "CaseTransactionStartAgeIsNotNullOnSave";
        public const string CaseTransactionStartYearIsNotNullOnSave = "CaseTransactionStartYearIsNotNullOnSave";
        public const string CaseTransactionEndAgeIsNotNullOnSave = "CaseTransactionEndAgeIsNotNullOnSave";
        public const string CaseTransactionEndYearIsNotNullOnSave = "CaseTransactionEndYearIsNotNullOnSave";
        public const string CaseTransactionSubTypeVsPlanTypeOnSave = "CaseTransactionSubTypeVsPlanTypeOnSave";
        public const string CaseTransactionOneTimeWithdrawalVsMaximumAge = "CaseTransactionOneTimeWithdrawalVsMaximumAge";
        /// <summary>
        /// CaseSave is a prefix of CaseSaveAs, the same pattern as the PortFolio Save and SaveAs
        /// pair at the top; exact comparison keeps each pair apart.
        /// </summary>
        public const string CaseSave = "CaseSave";
        public const string CaseSaveAs = "CaseSaveAs";
        public const string TemplateSaveDetails = "TemplateSaveDetails";

        public const string FaceAmounts = "FaceAmounts";
        public const string PremiumAmounts = "PremiumAmounts";
        public const string LimiteGarantie200PourCent = "LimiteGarantie200PourCent";
        public const string LimiteGarantie100PourCent = "LimiteGarantie100PourCent";
        public const string LimiteGarantieVMI = "LimiteGarantieVMI";
        /// <summary>
        /// The value LimiteMinGarantieAC inserts Min, which the field name LimiteGarantieAC lacks;
        /// the other LimiteGarantie values match their field names.
        /// </summary>
        public const string LimiteGarantieAC = "LimiteMinGarantieAC";

        public const string OptionalBenefitValidAge = "OptionalBenefitValidAge";
        public const string OptionalBenefitAmountIsValid = "OptionalBenefitAmountIsValid";
        public const string AssureNeContientPasSurprimeEtGarantiAssurabilite = "AssureNeContientPasSurprimeEtGarantiAssurabilite";
        public const string AdmissibiliteGarantieSelonProtections = "AdmissibiliteGarantieSelonProtections";

        /// <summary>
        /// Combinaison_OA_GAE and Combinaison_OS_GAE follow the same underscore form as
        /// Combinaison_GAE_EPI declared earlier, with GAE in a different position.
        /// </summary>
        public const string Combinaison_OA_GAE = "Combinaison_OA_GAE";
        public const string Combinaison_OS_GAE = "Combinaison_OS_GAE";

        public const string MontantTotalMGAgeMineur = "MontantTotalMGAgeMineur";
        public const string MontantTotalMGAgeAdulte = "MontantTotalMGAgeAdulte";
        public const string UneSeuleProtectionEnStandalone = "UneSeuleProtectionEnStandalone";

        /// <summary>
        /// ValiderSituationEmploi, declared just below, is a prefix of this value, so the two are
        /// told apart only by exact comparison.
        /// </summary>
        public const string ValiderSituationEmploiVSAssuranceEmploi = "ValiderSituationEmploiVSAssuranceEmploi";

        public const string ValiderSituationEmploi = "ValiderSituationEmploi";
        public const string AdmissibiliteSoloEssentiel = "AdmissibiliteSoloEssentiel";
        /// <summary>
        /// ValiderIntegriteClasseReleve shares the ValiderIntegrite prefix with several values
        /// spread through the class; ValiderIntegriteAvenants is the exception, its value starting
        /// with Integrite instead.
        /// </summary>
        public const string ValiderIntegriteClasseReleve = "ValiderIntegriteClasseReleve";
    }
}
