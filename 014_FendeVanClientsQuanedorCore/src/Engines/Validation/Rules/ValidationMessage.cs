/*
 * Collects validation rule keys as public string constants, so rule code and any code reading the
 * results can name one key by a compile-time symbol instead of repeating the literal. Nothing here
 * holds state or runs logic; each member is a const string whose value is the key itself. Because
 * they are const rather than static readonly, C# copies each value into every assembly that
 * references it at build time, so a changed value only reaches callers once they are recompiled.
 * The member name and the value are independent, and only the value exists at runtime.
 */
namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Rules
{
    /// <summary>
    /// Being static, the class cannot be instantiated; callers write ValidationMessage.Member. Each
    /// member is a compile-time constant, so it can serve as a switch case label, an attribute
    /// argument or a default parameter value, which a static readonly field could not.
    /// </summary>
    public static class ValidationMessage
    {
        /// <summary>
        /// The value is CaseNameIsEmpty, not the member name, and that text is what gets stored,
        /// logged or compared. When tracing where this outcome is produced or consumed, search for
        /// the value; renaming the member leaves the runtime key unchanged.
        /// </summary>
        public const string PortefolioNameIsNotEmpty = "CaseNameIsEmpty";
        /// <summary>
        /// Here and in most members below the value matches the member name. Renaming such a member
        /// with an IDE refactoring does not change the string, so the value must be edited
        /// separately if the two are to stay aligned.
        /// </summary>
        public const string PolicyHasEffectiveDateNotNull = "PolicyHasEffectiveDateNotNull";
        public const string PolicyHasEffectiveDatePresentDayMinusSixMonth = "PolicyHasEffectiveDatePresentDayMinusSixMonth";
        public const string PolicyHasEffectiveDateNotProhibitedDays = "PolicyHasEffectiveDateNotProhibitedDays";
        /// <summary>
        /// This key and the yearly premium key two members below are separate entries. Each minimum
        /// can therefore be reported or matched on its own, and neither value is a prefix of the
        /// other.
        /// </summary>
        public const string PolicyHasMinPremiumAmountModale = "PolicyHasMinPremiumAmountModale";
        public const string CalculRetourneMontantEXOTropGrand = "CalculRetourneMontantEXOTropGrand";
        public const string PolicyHasMinPremiumAmountYearly = "PolicyHasMinPremiumAmountYearly";
        public const string PolicyHasDateEtablissementValidePourPropo = "PolicyHasDateEtablissementValidePourPropo";
        public const string PolicyHasClientsValidesPourPropo = "PolicyHasClientsValidesPourPropo";
        public const string PolicyHasEntreprisesValidesPourPropo = "PolicyHasEntreprisesValidesPourPropo";
        /// <summary>
        /// This value is the leading text of the Rapport key on the next member. An equality test
        /// picks out only this key, but a StartsWith or Contains test with this text would match
        /// both.
        /// </summary>
        public const string PoliceNeContientPasDeProjectionPerso = "PoliceNeContientPasDeProjectionPerso";
        public const string PoliceNeContientPasDeProjectionPersoRapport = "PoliceNeContientPasDeProjectionPersoRapport";
        public const string CoverageHasInsuredUnderWritingClassValidePourPropo = "CoverageHasInsuredUnderWritingClassValidePourPropo";
        /// <summary>
        /// The value inserts Age into the member name, giving PolicyEffectiveDateAgeMinimumDate;
        /// any code matching on text must use that spelling.
        /// </summary>
        public const string PolicyEffectiveDateMinimumDate = "PolicyEffectiveDateAgeMinimumDate";
        public const string PolicyHasMaxInsured = "PolicyHasMinInsured";
        public const string PolicyHasMinInsured = "PolicyHasMaxInsured";
        public const string PolicyHasMaxEntreprise = "PolicyHasMaxEntreprise";
        public const string PolicyHasMaxCoverages = "PolicyHasMaxCoverages";
        public const string PolicyHasMinCoverages = "PolicyHasMinCoverages";
        public const string PolicyHasMaxInsuredEntreprise = "PolicyHasMaxInsuredEntreprise";

        /// <summary>
        /// The matching maximum key, PolicyHasMaxChildCoveragesOnChildCovOption, is declared
        /// further down as a separate entry, although both concern the same count.
        /// </summary>
        public const string PolicyHasMinChildCoveragesOnChildCovOption = "PolicyHasMinChildCoveragesOnChildCovOption";
        public const string Police_A_GAE_ET_EPI = "Police_A_GAE_ET_EPI";
        public const string GAE_Preneur_Entreprise = "GAE_Preneur_Entreprise";
        public const string UneSeule_AC_OU_FR_ParAssure = "UneSeule_AC_OU_FR_ParAssure";
        public const string Enfant_Sur_FRE_Peut_Pas_Etre_Sur_AC_OU_FR = "Enfant_Sur_FRE_Peut_Pas_Etre_Sur_AC_OU_FR";
        public const string SurprimeAvecOAF = "SurprimeAvecOAF";
        /// <summary>
        /// This key and ValiderIntegriteMontantOAF further down are distinct entries, and neither
        /// value is a prefix of the other.
        /// </summary>
        public const string ValiderMontantOAF = "ValiderMontantOAF";

        public const string PolicyHasMaxChildCoveragesOnChildCovOption = "PolicyHasMaxChildCoveragesOnChildCovOption";
        public const string PolicyHasChildrenNotInCovOption = "PolicyHasChildrenNotInCovOption";

        public const string PolicyHasMaxOwner = "PolicyHasMaxOwner";
        /// <summary>
        /// This value and the next two start with PolicyHasMaxOwner followed by an underscore, as
        /// does ValiderPreneurEntrepriseGRP further down. They are distinct from the plain
        /// PolicyHasMaxOwner key, and a prefix test on PolicyHasMaxOwner would match all five.
        /// </summary>
        public const string ValiderPreneurSoloProprioUneEntreprise = "PolicyHasMaxOwner_ValiderPreneurSoloProprioUneEntreprise";
        public const string ValiderPreneurSoloSalaireEssentielMaxPreneur = "PolicyHasMaxOwner_ValiderPreneurSoloSalaireEssentielMaxPreneur";
        public const string ValiderPreneurSoloSalaireEssentielPreneurEstAssure = "PolicyHasMaxOwner_ValiderPreneurSoloSalaireEssentielPreneurEstAssure";
      
        public const string PolicyHasMinOwner = "PolicyHasMinOwner";
        public const string PolicyOwnerAreLigit = "PolicyOwnerAreLigit";
        /// <summary>
        /// The value is only PolicyHasM, which is the leading text of many keys in this class, such
        /// as PolicyHasMaxOwner, PolicyHasMinOwner and PolicyHasMaxCoverages. An exact comparison
        /// finds this key alone, but any prefix or Contains comparison using this value would also
        /// hit those keys.
        /// </summary>
        public const string PolicyOwnerMinMaxReached = "PolicyHasM";

        public const string PolicyDateEtablissementInvalideVU = "PolicyDateEtablissementInvalideVU"; 

        public const string UneSeuleProtectionEnStandalone = "UneSeuleProtectionEnStandalone";

        public const string NombrePreneursCPP = "NombrePreneursCPP";

        public const string PolicyFrequenceIsValid = "PolicyFrequenceIsValid";
        public const string PolicyFamilleIsValid = "PolicyFamilleIsValid";
        public const string PoliceMontantDepasseMaximum = "PoliceMontantDepasseMaximum";
        public const string DateEffectiveDifferenteDateDuJour = "DateEffectiveDifferenteDateDuJour";

        public const string MontantTotalMGAgeMineur = "MontantTotalMGAgeMineur";
        /// <summary>
        /// This key and the Mineur key above share the leading text MontantTotalMGAge and differ
        /// only in their last word, so they must be compared in full.
        /// </summary>
        public const string MontantTotalMGAgeAdulte = "MontantTotalMGAgeAdulte";
        public const string PresenceProduitCPP = "PresenceProduitCPP";
        public const string LimiteAgeCPP = "LimiteAgeCPP";
        public const string MaxPrestationsInvalidite = "MaxPrestationsInvalidite";
        public const string ValiderIntegriteAvenants = "ValiderIntegriteAvenants";

        public const string ValiderNombreHeureTravailleesAssuranceSalaire = "ValiderNombreHeureTravailleesAssuranceSalaire";
        public const string ValiderNombreHeureTravailleesProprio = "ValiderNombreHeureTravailleesProprio";
        public const string ValiderDuplicatsPeriodes = "ValiderDuplicatsPeriodes";
        public const string ValiderClasseProfessionX = "ValiderClasseProfessionX";
        public const string ValiderClasseProfessionCIProprio = "ValiderClasseProfessionCIProprio";
        public const string ValiderClasseProfessionCIAssSalaire = "ValiderClasseProfessionCIAssSalaire";
        public const string ProfessionSelectionnee = "ProfessionSelectionnee";

        public const string EnPlateformeInvalidite = "EnPlateformeInvalidite";
        public const string ValiderPeriodeAttenteCongeParentalProprio = "ValiderPeriodeAttenteCongeParentalProprio";
        public const string ValiderPeriodeAttenteFemmeEnceinte = "ValiderPeriodeAttenteFemmeEnceinte";
        public const string SoloProprioAvenantIPHeuresTravaillees = "SoloProprioAvenantIPHeuresTravaillees";
        public const string SoloAssSalaireAvenantIPHeuresTravaillees = "SoloAssSalaireAvenantIPHeuresTravaillees";

        public const string InvaliditeValiderPeriodeIndemnisation = "InvaliditeValiderPeriodeIndemnisation";
        /// <summary>
        /// The trailing 2 is part of the key. No ValidationRegleIndemnisation value without the
        /// digit is defined in this class, so matching code must include it.
        /// </summary>
        public const string ValidationRegleIndemnisation2 = "ValidationRegleIndemnisation2";
        public const string InvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple = "InvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple";

        public const string ValiderPeriodePPPH = "ValiderPeriodePPPH";
        public const string ValiderClasseProfesionnellePPPH = "ValiderClasseProfesionnellePPPH";
        /// <summary>
        /// The 2 and 3 suffixes make two separate keys. No PeriodeAttenteChoixHeuresSemaine value
        /// without a suffix is defined here.
        /// </summary>
        public const string PeriodeAttenteChoixHeuresSemaine2 = "PeriodeAttenteChoixHeuresSemaine2";
        public const string PeriodeAttenteChoixHeuresSemaine3 = "PeriodeAttenteChoixHeuresSemaine3";
        /// <summary>
        /// ValiderSommeRenteMaximale begins this value, the AvecOAF value and the SelonRevenu value
        /// further down. ValiderSommeRente also begins the MoinsDe120jours, SoloEssentiel and
        /// Minimale values, so these six keys are only told apart by whole-string comparison.
        /// </summary>
        public const string ValiderSommeRenteMaximaleSansOAF = "ValiderSommeRenteMaximaleSansOAF";
        public const string ValiderSommeRenteMaximaleAvecOAF = "ValiderSommeRenteMaximaleAvecOAF";



        public const string CombinaisonAvenantInvalidite = "CombinaisonAvenantInvalidite";
        public const string RevenuMinMaxAssuranceSalaire = "RevenuMinMaxAssuranceSalaire";
        public const string RevenuMinMaxEssentiel = "RevenuMinMaxEssentiel";

        public const string Accident24hRegimeIndemnisation = "Accident24hRegimeIndemnisation";
        public const string ClasseProfessionnelleRegimeIndemnisation = "ClasseProfessionnelleRegimeIndemnisation";

        public const string ValiderSommeRenteMaximaleSelonRevenu = "ValiderSommeRenteMaximaleSelonRevenu";
        public const string ValiderSommeRenteMoinsDe120jours = "ValiderSommeRenteMoinsDe120jours";
        public const string PeriodeIndemnisationAssureEnceinte = "PeriodeIndemnisationAssureEnceinte";
        public const string PreneurEntreprisePeriodeIndemnisation = "PreneurEntreprisePeriodeIndemnisation";
        /// <summary>
        /// This value carries the PolicyHasMaxOwner_ prefix like the owner keys declared higher up,
        /// although it sits elsewhere. Grouping keys by prefix includes it; grouping by where they
        /// are declared in this class does not.
        /// </summary>
        public const string ValiderPreneurEntrepriseGRP = "PolicyHasMaxOwner_ValiderPreneurEntrepriseGRP";

        public const string ValiderSommeRenteSoloEssentiel = "ValiderSommeRenteSoloEssentiel";
        public const string ValiderSommeRenteMinimale = "ValiderSommeRenteMinimale";
        public const string InvaliditeSoloEssentielValiderPeriodeIndemnisation = "InvaliditeSoloEssentielValiderPeriodeIndemnisation";

        public const string InvaliditeSoloEssentielAccident24H = "InvaliditeSoloEssentielAccident24H";
        public const string InvaliditeGrpRegroupementContrat = "InvaliditeGrpRegroupementContrat";
        public const string MMAProfessionsARisque = "MMAProfessionsARisque";
        public const string PeriodeAttenteSoloEssentiel = "PeriodeAttenteSoloEssentiel";
        public const string ValiderIntegriteMontantOAF = "ValiderIntegriteMontantOAF";

        public const string PeriodeIndemnisationSoloEssentiel = "PeriodeIndemnisationSoloEssentiel";
        public const string RenteMensuelleSoloEssentiel = "RenteMensuelleSoloEssentiel";
        public const string PeriodeIndemnisationClasseProfessionnelle = "PeriodeIndemnisationClasseProfessionnelle";
        public const string PeriodeIndemnisationAgeAssureAccident = "PeriodeIndemnisationAgeAssureAccident";
        public const string PeriodeIndemnisationAgeAssureMaladie = "PeriodeIndemnisationAgeAssureMaladie";



        public const string ValiderAvenantsTravailDomicileSOLOSalaire = "ValiderAvenantsTravailDomicileSOLOSalaire";
        public const string ValiderAvenantsTravailDomicileSOLOProprio = "ValiderAvenantsTravailDomicileSOLOProprio";
        public const string ValiderIntegritePeriodeIndemnisation = "ValiderIntegritePeriodeIndemnisation";
        public const string ValiderIntegritePeriodeAttente = "ValiderIntegritePeriodeAttente";

        public const string SoinsSanteAssureDoublon = "SoinsSanteAssureDoublon";

        public const string SituationFamilialePresenceEnfant = "SituationFamilialePresenceEnfant";
        public const string EnfantsTousAssures = "EnfantsTousAssures";
        public const string SoinsSanteRegimeEtenduAvenantMedicament = "SoinsSanteRegimeEtenduAvenantMedicament";
        public const string SoinsSanteHorsQuebecRegimeAvenantIdentique = "SoinsSanteHorsQuebecRegimeAvenantIdentique";
        public const string AgeEnfantsCotationSpeciale = "AgeEnfantsCotationSpeciale";
        public const string AdmissibiliteAssurePrincipalSoinsSante = "AdmissibiliteAssurePrincipalSoinsSante";
        public const string AdmissibiliteAssureConjointSoinsSante = "AdmissibiliteAssureConjointSoinsSante";
        public const string CriteresAdmissibilite = "CriteresAdmissibilite";

        public const string OptionAutonomieMontantTotal = "OptionAutonomieMontantTotal";
        public const string NouvellePropoExiste = "NouvellePropoExiste";

        public const string InsuredMustHaveFirstName = "InsuredMustHaveFirstName";
        public const string InsuredMustHaveLastName = "InsuredMustHaveLastName";
        /// <summary>
        /// The value is InsuredMustHaveBirthDate, which follows the InsuredMustHave wording of the
        /// two keys above rather than the member name.
        /// </summary>
        public const string InsuredBirthDateNotNull = "InsuredMustHaveBirthDate";
        public const string InsuredBirthDateMinimumDBDate = "InsuredBirthDateMinimumDBDate";
        public const string InsuredGenderNotNull = "InsuredGenderNotNull";
        public const string InsuredGenderValueIsValid = "InsuredGenderValueIsValid";

        public const string CoverageCategoryIsInvalid = "CoverageCategoryIsInvalid";
        public const string CoverageTypeIsInvalid = "CoverageTypeIsInvalid";
        public const string InsuredUnderwritingClassTypeIsValid = "InsuredUnderwritingClassTypeIsValid";

        public const string InsuredRateChanged = "InsuredRateChanged";

        public const string InsuredCovOptionCombinaisonNotValid = "InsuredCovOptionCombinaisonNotValid";

        /// <summary>
        /// The value adds _NON_Valide to the member name, so the emitted key is
        /// UneSeule_GA_OU_GAE_ParAssure_NON_Valide.
        /// </summary>
        public const string UneSeule_GA_OU_GAE_ParAssure = "UneSeule_GA_OU_GAE_ParAssure_NON_Valide";

        /// <summary>
        /// Where the member name says CovOptions, the value says Coverages:
        /// JuvenileInsuredCoveragesTotalAmount.
        /// </summary>
        public const string JuvenileInsuredCovOptionsTotalAmount = "JuvenileInsuredCoveragesTotalAmount";

        public const string NomPrenomInsuredNonValide = "NomPrenomInsuredNonValide";
        public const string EntrepriseRaisonSocialeNomCannotBeEmpty = "EntrepriseRaisonSocialeNomCannotBeEmpty";
        public const string EntrepriseTypeRaisonSocialeIsValid = "EntrepriseTypeRaisonSocialeIsValid";
        public const string NomEntrepriseNonValide = "NomEntrepriseNonValide";
        public const string BesoinsDeProtectionCPPInvalide = "BesoinsDeProtectionCPPInvalide";

        /// <summary>
        /// This value begins both the Invalidite key below and the MaladieGrave key further down,
        /// so a prefix test on it would match all three.
        /// </summary>
        public const string CoverageHasAmountMinMax = "CoverageHasAmountMinMax";
        public const string CoverageHasAmountMinMaxInvalidite = "CoverageHasAmountMinMaxInvalidite";
        public const string LimiteAgeGRP_T65 = "LimiteAgeGRP_T65";
        /// <summary>
        /// LimiteAgeGRP_T75 is the leading text of LimiteAgeGRP_T75CPP on the next member, so a
        /// whole-value comparison is needed to keep them apart.
        /// </summary>
        public const string LimiteAgeGRP_T75 = "LimiteAgeGRP_T75";
        public const string LimiteAgeGRP_T75CPP = "LimiteAgeGRP_T75CPP";

        public const string CoverageHasAmountMinMaxMaladieGrave = "CoverageHasAmountMinMaxMaladieGrave";
        /// <summary>
        /// CoverageDuration is the leading text of CoverageDurationMaximum two members below; the
        /// two are only distinct under exact comparison.
        /// </summary>
        public const string CoverageDuration = "CoverageDuration";
        public const string CoverageSolveOnlyOneCoverage = "CoverageSolveOnlyOneCoverage";
        public const string CoverageDurationMaximum = "CoverageDurationMaximum";

        public const string CoverageHasMinMaxInsuredCount = "CoverageHasMinMaxInsuredCount";
        public const string JointCoverageHasUniqueInsured = "JointCoverageHasUniqueInsured";

        public const string CoverageInsuredAgeIsEligible = "CoverageInsuredAgeIsEligible";
        public const string CotationSpecialeCodeDePlanValide = "CotationSpecialeCodeDePlanValide";
        /// <summary>
        /// The value inserts Has and reads CoverageHasFaceAmount.
        /// </summary>
        public const string CoverageFaceAmount = "CoverageHasFaceAmount";
        public const string CoverageInsuredPreferentialOfferIsEligible = "CoverageInsuredPreferentialOfferIsEligible";
        public const string PreferentialOfferIsValid = "PreferentialOfferIsValid";
        /// <summary>
        /// The value CoverageProducCodeIsValid is worded differently from the member name; match on
        /// the value exactly as it is written here.
        /// </summary>
        public const string CoverageProtectionIsValid = "CoverageProducCodeIsValid";
        public const string CoverageUnderWritingClassIsValid = "CoverageUnderWritingClassIsValid";

        public const string PourcentageSurprimeEntreMinEtMax = "PourcentageSurprimeEntreMinEtMax";
        public const string MontantSurprimeEntreMinEtMax = "MontantSurprimeEntreMinEtMax";
        public const string DureeSurprimeEntreMinEtMax = "DureeSurprimeEntreMinEtMax";
        public const string CoherenceDureeMontant = "CoherenceDureeMontant";
        public const string TypeProtectionCoherence = "TypeProtectionCoherence";

        public const string CoherenceClassPref = "CoherenceClassPref";
        public const string SurprimeClassePreferentielle = "SurprimeClassePreferentielle";
        public const string SurprimeExoDernierDeces = "SurprimeExoDernierDeces";
        public const string MontantProduitSpecifiqueTropPetit = "MontantProduitSpecifiqueTropPetit";

        public const string InsuredCoverageHasIsEligibleForCovProducts = "InsuredCoverageHasIsEligibleForCovProducts";
        public const string InsuredCoverageHasValidAgeForCovProducts = "InsuredCoverageHasValidAgeForCovProducts";
        public const string InsuredCoverageHasValidGenderForCovProducts = "InsuredCoverageHasValidGenderForCovProducts";
        public const string InsuredCoverageHasValidTobaccoPremiumBasisForCoverageProducts = "InsuredCoverageHasValidTobaccoPremiumBasisForCoverageProducts";

        /// <summary>
        /// This value is the leading text of the MG and PAR keys that follow, so a prefix test on
        /// it would match all three.
        /// </summary>
        public const string EstTransformationModifie = "EstTransformationModifie";
        public const string EstTransformationModifieMG = "EstTransformationModifieMG";
        public const string EstTransformationModifiePAR = "EstTransformationModifiePAR";

        public const string OptionSantePourcentageSurprimeEntreMinEtMax = "OptionSantePourcentageSurprimeEntreMinEtMax";
        public const string OptionAutonomieMontantDoitEtreDuBonMultiple = "OptionAutonomieMontantDoitEtreDuBonMultiple";
        public const string OptionAutonomieMontantMinMax = "OptionAutonomieMontantMinMax";

        public const string OptionAutonomieMontantMinProtection = "OptionAutonomieMontantMinProtection";
        public const string OptionAutonomieSurprimeProtection = "OptionAutonomieSurprimeProtection";

        public const string MaladieGraveUneSeuleOptionGAVouGRPD = "MaladieGraveUneSeuleOptionGAVouGRPD";
        public const string MaladieGraveUneSeuleOptionAutonomieOuSante = "MaladieGraveUneSeuleOptionAutonomieOuSante";

        public const string CottationSpecialePourcentageAjustementPrimeMinMax = "CottationSpecialePourcentageAjustementPrimeMinMax";
        public const string CottationSpecialeDureeAjustementPrimeMinMax = "CottationSpecialeDureeAjustementPrimeMinMax";
        public const string CottationSpecialePoucentageAjustementCommissionMinMax = "CottationSpecialePoucentageAjustementCommissionMinMax";
        public const string InvalidAssuresVieUniverselle = "InvalidAssuresVieUniverselle";

        public const string HorsLimitesMontantDepotVU = "HorsLimitesMontantDepotVU";
        public const string HorsLimitesDureeDepotVU = "HorsLimitesDureeDepotVU";
        public const string HorsLimitesTauxImpotVU = "HorsLimitesTauxImpotVU";
        public const string IncoherenceModeDepotVU = "IncoherenceModeDepotVU";

        public const string CoherenceDureeDepotNbPeriodeDepotPersonnalise = "CoherenceDureeDepotNbPeriodeDepotPersonnalise";
        public const string CoherenceModeDepotEtDepotPersonnalise = "CoherenceModeDepotEtDepotPersonnalise";
        public const string ReductionAnnuelleAvecFrequenceDePaiementMensuelle = "ReductionAnnuelleAvecFrequenceDePaiementMensuelle";
        public const string CodePaiementAbregeInvalide = "CodePaiementAbregeInvalide";
        public const string TypeProtectionInvalidePourPaiementAbrege = "TypeProtectionInvalidePourPaiementAbrege";
        public const string AgeInvalidePaiementAbregeSpecifie = "AgeInvalidePaiementAbregeSpecifie";
        public const string DureeInvalidePourPaiementAbrege = "DureeInvalidePourPaiementAbrege";
        public const string ParticipationMontantAssuranceTotalInvalide = "ParticipationMontantAssuranceTotalInvalide";

        public const string ProtectionsInvaliditeInvalide = "ProtectionsInvaliditeInvalide";
        public const string SurprimePermananteProtectionInvaliditeInvalide = "SurprimePermananteProtectionInvaliditeInvalide";
        public const string ProtectionInvaliditeIntegriteInvalide = "ProtectionInvaliditeIntegriteInvalide";

        public const string InsuredCoverageClassPrefIsValid = "InsuredCoverageClassPrefIsValid";

        public const string OptionalBenefitAmountNotInLimits = "OptionalBenefitAmountNotInLimits";
        public const string Validation402MinPlusGrandQueMax = "Validation402MinPlusGrandQueMax";
        public const string OptionalBenefitAgeNotInLimits = "OptionalBenefitAgeNotInLimits";
        public const string OptionalBenefitAmountNotValid = "OptionalBenefitAmountNotValid";

        public const string AssureNeContientPasSurprimeEtGarantiAssurabilite = "AssureNeContientPasSurprimeEtGarantiAssurabilite";
        public const string GarantieNonAdmissibleSelonProtections = "GarantieNonAdmissibleSelonProtections";
        public const string AssureContient_OA_ET_GAE = "AssureContient_OA_ET_GAE";
        public const string AssureContient_OS_ET_GAE = "AssureContient_OS_ET_GAE";

        public const string LimiteMaxGarantieAC = "LimiteMaxGarantieAC";
        public const string LimiteMinGarantieAC = "LimiteMinGarantieAC";

        public const string OptionSanteMontantParAssureMinMax = "OptionSanteMontantParAssureMinMax";
        /// <summary>
        /// Unlike the per-insured key above, this value starts with Coverage, so the two keys
        /// differ by more than their last word.
        /// </summary>
        public const string OptionSanteMontantParProtectionMinMax = "CoverageOptionSanteMontantParProtectionMinMax";

        public const string OptionAdmissibiliteAssure = "OptionAdmissibiliteAssure";

        public const string DepotRendementInitial = "DepotRendementInitial";
        public const string DepotDureeRendement = "DepotDureeRendement";
        public const string DepotMinMaxTauxRendementFinal = "DepotMinMaxTauxRendementFinal";
        public const string DepotRendementFinal = "DepotRendementFinal";
        public const string DepotCompteTransitoire = "DepotCompteTransitoire";
        public const string CoherenceDureesVFDureesProjection = "CoherenceDureesVFDureesProjection";

        public const string MontantVersementForfaitaire = "MontantVersementForfaitaire";
        public const string MontantVersementRetrait = "MontantVersementRetrait";
        public const string RepartitionPlacementIdentiqueParDefaut = "RepartitionPlacementIdentiqueParDefaut";
        public const string RepartitionPlacementTotal = "RepartitionPlacementTotal";
        public const string RepartitionPlacementFondDouble = "RepartitionPlacementFondDouble";
        public const string RepartitionPlacementAucunFond = "RepartitionPlacementAucunFond";
        /// <summary>
        /// The value ends in PlacementAZero rather than RepartitionAZero:
        /// RepartitionPlacementPlacementAZero.
        /// </summary>
        public const string RepartitionPlacementRepartitionAZero = "RepartitionPlacementPlacementAZero";
        public const string RepartitionPlacementLimitePlacementMax = "RepartitionPlacementLimitePlacementMax";
        public const string RepartitionPlacementPresenceFondIndiciel = "RepartitionPlacementPresenceFondIndiciel";


        public const string DureeInferieureDureeMax = "DureeInferieureDureeMax";

        public const string ParticipationTauxImpot = "ParticipationTauxImpot";

        public const string RetourCalculEnErreur = "RetourCalculEnErreur";

        public const string ValiderSituationEmploiVSAssuranceEmploi = "ValiderSituationEmploiVSAssuranceEmploi";
        public const string ValiderSituationEmploi = "ValiderSituationEmploi";

        public const string AdmissibiliteSoloEssentiel = "AdmissibiliteSoloEssentiel";

        public const string ValiderIntegriteClasseReleve = "ValiderIntegriteClasseReleve";

    }
}
