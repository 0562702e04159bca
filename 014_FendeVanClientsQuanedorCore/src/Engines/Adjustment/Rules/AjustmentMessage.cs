/*
 * Holds the message keys that adjustment rules report, as string constants in blank-line groups.
 * Most take their value from nameof, so the key equals the constant's name, and renaming the
 * constant changes the key. The few set by a literal can carry a different string. Three end in a
 * {0} placeholder meant for string.Format.
 */
namespace FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Rules
{
    public static class AjustmentMessage
    {
        /// <summary>
        /// nameof yields the bare name, so this value is "AdjustEffectiveDateNullDate".
        /// </summary>
        public const string AdjustEffectiveDateNullDate = nameof(AdjustEffectiveDateNullDate);
        public const string AdjustEffectiveDateAgeMinimumDate = nameof(AdjustEffectiveDateAgeMinimumDate);
        public const string AdjustEffectiveDatePresentDayMinusSixMonth = nameof(AdjustEffectiveDatePresentDayMinusSixMonth);
        /// <summary>
        /// This value is not the constant's name; the key reads
        /// AjustPolicyHasEffectiveDateNotProhibitedDays.
        /// </summary>
        public const string AjustPolicyEffectiveDateNotProhibitedDays = "AjustPolicyHasEffectiveDateNotProhibitedDays";
        public const string AdjustEffectiveDate = nameof(AdjustEffectiveDate);
        public const string AdjustEffectiveDateTooOld = nameof(AdjustEffectiveDateTooOld);

        public const string AdjustDateEffectiveMAJ = nameof(AdjustDateEffectiveMAJ);
        public const string AdjustMAJFondPlacement= nameof(AdjustMAJFondPlacement);
        public const string AdjustSupprimerFond= nameof(AdjustSupprimerFond);

        public const string AdjustFirstNameCannotBeEmpty = nameof(AdjustFirstNameCannotBeEmpty);
        public const string AdjustLastNameCannotBeEmpty = nameof(AdjustLastNameCannotBeEmpty);
        public const string AdjustBirthDate = nameof(AdjustBirthDate);
        public const string AdjustBirthDateFutureDate = nameof(AdjustBirthDateFutureDate);
        public const string AdjustBirthDateNullDate = nameof(AdjustBirthDateNullDate);
        public const string AdjustBirthDateMinimumDBDate = nameof(AdjustBirthDateMinimumDBDate);
        public const string InsuredRateChanged = nameof(InsuredRateChanged);
        public const string InsuredJuvenilUwRiskClassChanged = nameof(InsuredJuvenilUwRiskClassChanged);
        /// <summary>
        /// Format before use: string.Format(AdjustGarantieFromInsuredAge, 3) gives
        /// "AdjustGarantieFromInsuredAge3".
        /// </summary>
        public const string AdjustGarantieFromInsuredAge = nameof(AdjustGarantieFromInsuredAge) + "{0}";
        public const string AdjustOptionFromInsuredAge = nameof(AdjustOptionFromInsuredAge) + "{0}";
        /// <summary>
        /// Same {0} pattern: the argument is appended right after the name, with no separator.
        /// </summary>
        public const string AdjustGarantieFromRemovePreneur = nameof(AdjustGarantieFromRemovePreneur) + "{0}";
        

        /// <summary>
        /// Plain nameof keys from here on, each equal to its own name, until the literal ones
        /// below.
        /// </summary>
        public const string AdjustCoverageAmountMinMax = nameof(AdjustCoverageAmountMinMax);
        public const string AdjustCoverageAmountMinMaxMaladieGrave = nameof(AdjustCoverageAmountMinMaxMaladieGrave);
        public const string AdjustHorsLimitesMontantDepotVU = nameof(AdjustHorsLimitesMontantDepotVU);
        public const string AdjustHorsLimitesDureeDepotVU = nameof(AdjustHorsLimitesDureeDepotVU); 
        public const string AdjustCoverageDuration = nameof(AdjustCoverageDuration);
        public const string AdjustCoverageOptionSanteNonAdmissible = nameof(AdjustCoverageOptionSanteNonAdmissible);
        public const string AdjustCoverageNonAdmissibleInvalidite = nameof(AdjustCoverageNonAdmissibleInvalidite);
        public const string AdmissibiliteAvenantSoinsSante = nameof(AdmissibiliteAvenantSoinsSante);
        public const string AdjustProtectionPlusDisponible = nameof(AdjustProtectionPlusDisponible);
        public const string AdjustProtectionRemplacee = nameof(AdjustProtectionRemplacee);

        public const string AdjustEntrepriseRaisonSocialeCannotBeEmpty = nameof(AdjustEntrepriseRaisonSocialeCannotBeEmpty);
        /// <summary>
        /// Literal key: the reported text is AdjustAccidentalDeathAmountMinimum, not the constant's
        /// name.
        /// </summary>
        public const string AdjustOptionalBenefitAmountNotInLimits = "AdjustAccidentalDeathAmountMinimum";
        public const string Adjust402MinPlusGrandQueMax = nameof(Adjust402MinPlusGrandQueMax);
        /// <summary>
        /// Literal key CoverageOptionSanteMontantParProtectionMinMax, which differs from the
        /// constant's name.
        /// </summary>
        public const string AdjustCoverageOptionSanteAjustementMontant = "CoverageOptionSanteMontantParProtectionMinMax";

        public const string AdjustOptionAutonomieMontantDoitEtreDuBonMultiple = nameof(AdjustOptionAutonomieMontantDoitEtreDuBonMultiple);
        public const string AdjustOptionAutonomieMontantMinMax = nameof(AdjustOptionAutonomieMontantMinMax);


        public const string PreferentialOfferIsValid = nameof(PreferentialOfferIsValid);


        public const string AdjustDepotDuree= nameof(AdjustDepotDuree);
        public const string AdjustDepotMinMaxTauxImpotFinal = nameof(AdjustDepotMinMaxTauxImpotFinal);
        public const string AdjustDepotRendementInitial = nameof(AdjustDepotRendementInitial);
        public const string AdjustDepotDureeRendement = nameof(AdjustDepotDureeRendement);
        public const string AdjustDepotMinMaxTauxRendementFinal = nameof(AdjustDepotMinMaxTauxRendementFinal);
        public const string AdjustDepotRendementFinal = nameof(AdjustDepotRendementFinal);
        public const string AdjustDepotCompteTransitoire = nameof(AdjustDepotCompteTransitoire);
        /// <summary>
        /// Set by a literal that matches its name. It reads the same as a nameof value but would
        /// not follow a rename.
        /// </summary>
        public const string SuppressionOptionSurChangementMontantProtection = "SuppressionOptionSurChangementMontantProtection";

        public const string AdjustParticipationTauxImpot = nameof(AdjustParticipationTauxImpot);

        public const string TypeProtectionInvalidePourPaiementAbrege = nameof(TypeProtectionInvalidePourPaiementAbrege);
        /// <summary>
        /// Literal key SurprimePermananteProtectionInvaliditeInvalide, spelled as it stands here;
        /// any lookup must use it exactly.
        /// </summary>
        public const string AdjustInvalideSurprimePermanenteProtectionInvalidite = "SurprimePermananteProtectionInvaliditeInvalide";
        public const string AdjustInvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple = nameof(AdjustInvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple);
    }
}
