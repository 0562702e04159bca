/*
 * Supplies the predicates and message builders behind CoverageValidator's rules. Each predicate
 * takes a coverage and returns true when the rule passes, and each state method builds the
 * ValidationMessage sent when it fails. Most rules ask the product service for the coverage
 * product on every call, keyed by the coverage's product code and the policy's special-quote flag.
 * A missing product or an unset bound is mostly read as a pass. Ages come from the birth date at
 * the policy's effective date, amounts from the first case transaction, and extra-premium bounds
 * from the configuration of the policy's product code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using FluentValidation.Internal;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Validators
{
    /// <summary>
    /// Les prédicats et les états des règles de CoverageValidator : chaque règle lit la protection,
    /// ses assurés et le produit de protection que le service des produits donne pour son code.
    /// </summary>
    public partial class CoverageValidator
    {
        /// <summary>
        /// Bound on the absolute value of both special-quote percentages: -100 and 100 pass, 100.5
        /// fails. It is also sent as the only limit in the special-quote message.
        /// </summary>
        private const decimal PourcentageMaximal = 100m;

        /// <summary>
        /// Always true, so no coverage is filtered out at this level.
        /// </summary>
        public bool IsApplicable()
        {
            return true;
        }

        /// <summary>
        /// The group and product code are never read; the answer is the same true as the
        /// parameterless overload.
        /// </summary>
        public bool IsApplicable(PolicyProductGroupCode groupCode, string productCode)
        {
            return IsApplicable();
        }

        /// <summary>
        /// Les règles de produit ne s'appliquent qu'à une protection dont le service des produits
        /// connaît le code.
        /// </summary>
        private bool IsApplicable(IPACoverageEx protection) => Produit(protection) != null;

        #region Produit et assurés

        /// <summary>
        /// A coverage with no policy, or whose policy is not an IPAPolicyEx, counts as not a
        /// special quote.
        /// </summary>
        private static bool EstCotationSpeciale(Coverage protection) => (protection.Policy as IPAPolicyEx)?.EstCotationSpeciale ?? false;

        /// <summary>
        /// Takes Donnees from the service result. When the service returns no product, IsApplicable
        /// and ValidCoverageProductsIsValid become false, while most other rules pass.
        /// </summary>
        private CoverageProduct Produit(Coverage protection) => _serviceProduitProtection.ObtenirProduit(protection.ProductCode, EstCotationSpeciale(protection)).Donnees;

        /// <summary>
        /// Null when there is no product or its extension is of another type; the minimum-amount
        /// rule then passes.
        /// </summary>
        private IPACoverageProductOLifEExtension ExtensionProduit(Coverage protection) => Produit(protection)?.OLifEExtension as IPACoverageProductOLifEExtension;

        /// <summary>
        /// Insured coverages whose Insured is null are dropped. With no insureds left, every All
        /// check below passes.
        /// </summary>
        private static IEnumerable<Insured> Assures(Coverage protection) => protection.InsuredCoverages.Select(ic => ic.Insured).Where(i => i != null);

        /// <summary>
        /// L'âge de l'assuré pour la protection : à sa date de naissance, celui de la date d'effet de
        /// la police selon la méthode de la protection ; l'âge saisi sans date de naissance (un client
        /// IPA a une date de naissance, son âge saisi est vide).
        /// </summary>
        private int? Age(IPACoverageEx protection, Insured assure) => assure.Participant?.HasDateOfBirth == true && assure.Participant.DateOfBirth.HasValue
            ? _dateTool.GetAge(_methodeCalculAge.ObtenirMethode(protection), assure.Participant.DateOfBirth.Value, protection.Policy.EffectiveDate ?? DateTime.Today)
            : assure.Participant?.Age;

        /// <summary>
        /// Only the first case transaction counts. No transaction gives 0, which passes any maximum
        /// and fails any positive minimum.
        /// </summary>
        private static decimal Montant(Coverage protection) => protection.CaseTransactions?.FirstOrDefault()?.Amount ?? 0m;

        /// <summary>
        /// An empty list when the product or its class list is missing; the age and tobacco rules
        /// read an empty list as no constraint.
        /// </summary>
        private IEnumerable<UnderwritingClassProduct> Classes(Coverage protection) => Produit(protection)?.UnderwritingClassProductList ?? new List<UnderwritingClassProduct>();

        /// <summary>
        /// Keyed by the policy's product code, not the coverage's, so every coverage of a policy
        /// shares one set of extra-premium bounds.
        /// </summary>
        private IPALimitConfiguration Limites(Coverage protection) => _serviceConfigurationProduit.ObtenirLimites(protection.Policy.PolicyProductCode).Donnees;

        #endregion

        #region Assurés et admissibilité

        /// <summary>
        /// Passes when no InsuredId repeats. For ids 1, 2, 1 the distinct count is 2 against 3
        /// entries, so the rule fails; an empty collection passes.
        /// </summary>
        private static bool ValidCoverageHasUniqueInsured(ICollection<InsuredCoverage> insuredCoverages) => insuredCoverages.Select(ic => ic.InsuredId).Distinct().Count() == insuredCoverages.Count;

        /// <summary>
        /// Chaque assuré a un âge admis par une classe de tarification du produit.
        /// </summary>
        private bool HasValidAgeForCoverageProducts(IPACoverageEx protection) =>
            !Classes(protection).Any() || Assures(protection).All(a => Age(protection, a) == null || Classes(protection).Any(u => u.IsEnabled(Age(protection, a).Value)));

        /// <summary>
        /// Passes when the product lists no issue gender, or when each insured's gender matches an
        /// entry either by its value or by its tc attribute converted to text.
        /// </summary>
        private bool HasValidGenderForCoverageProducts(IPACoverageEx protection) =>
            Produit(protection)?.IssueGenderCC == null || !Produit(protection).IssueGenderCC.Any()
            || Assures(protection).All(a => Produit(protection).IssueGenderCC.Any(g => g.Value == a.Participant?.Gender || Convert.ToString(g.Attributes?.tc) == a.Participant?.Gender));

        /// <summary>
        /// Un fumeur demande une classe du produit sur la base fumeur.
        /// </summary>
        private bool HasValidTobaccoPremiumBasisForCoverageProducts(IPACoverageEx protection) =>
            !Classes(protection).Any(u => u.TobaccoPremiumBasis != null) || Assures(protection).All(a => !a.TobaccoUse || Classes(protection).Any(u => u.TobaccoPremiumBasis != null));

        /// <summary>
        /// Une classe préférentielle est offerte seulement aux assurés dont l'âge l'admet.
        /// </summary>
        private bool InsuredCoverageClassPrefIsValid(IPACoverageEx protection) =>
            Assures(protection).All(a => a.UwClass == null || a.UwClass == UnderwritingClassType.Standard || Age(protection, a) == null || Classes(protection).Any(u => u.IsEnabled(Age(protection, a).Value)));

        /// <summary>
        /// La classe préférentielle et la surprime ne vont pas ensemble.
        /// </summary>
        private static bool ClassPrefCoherence(IPACoverageEx protection) =>
            Assures(protection).All(a => a.UwClass == null || a.UwClass == UnderwritingClassType.Standard || !a.InsuredHasRating);

        /// <summary>
        /// Combines only age and gender; tobacco has its own rule.
        /// </summary>
        private bool InsuredCoverageIsEligibleForCovProducts(IPACoverageEx protection) => HasValidAgeForCoverageProducts(protection) && HasValidGenderForCoverageProducts(protection);

        /// <summary>
        /// Same test as InsuredCoverageClassPrefIsValid under another name.
        /// </summary>
        private bool HasValidInsuredPreferredClass(IPACoverageEx protection) => InsuredCoverageClassPrefIsValid(protection);

        /// <summary>
        /// The whole decision comes from the preferential offer helper.
        /// </summary>
        private bool ValidInsuredPreferentialOfferIsEligible(IPACoverageEx protection) => _offrePreferentielleHelper.EstAdmissible(protection);

        /// <summary>
        /// L'offre préférentielle d'un assuré avec surprime : la surprime est sur la couverture de
        /// l'assuré (IPA_InsuredHasRating), où le service de protection la met.
        /// </summary>
        private bool ValidPreferentialOfferIsValid(IPACoverageEx protection) => _offrePreferentielleHelper.EstDisponibleAvecSurprime(protection);

        /// <summary>
        /// Same test as IsApplicable: fails only when the service returns no product for the code.
        /// </summary>
        private bool ValidCoverageProductsIsValid(IPACoverageEx protection) => Produit(protection) != null;

        /// <summary>
        /// Only EstSucces is read; the family itself is not used.
        /// </summary>
        private bool ValidFamilleValueIsValid(IPACoverageEx protection) => _serviceProduitProtection.ObtenirFamille(protection.ProductCode, EstCotationSpeciale(protection)).EstSucces;

        /// <summary>
        /// Both bounds are inclusive: with 18 to 65, ages 18 and 65 pass and 66 fails. An insured
        /// with no known age passes.
        /// </summary>
        private bool ValiderAgeAssure(IPACoverageEx protection, int ageMinimum, int ageMaximum) => Assures(protection).All(a => Age(protection, a) == null || (Age(protection, a) >= ageMinimum && Age(protection, a) <= ageMaximum));

        #endregion

        #region Montants

        /// <summary>
        /// Each bound is checked only when the product sets it. With MinAmtOfBase 10000 and no
        /// maximum, 9999 fails and any larger amount passes.
        /// </summary>
        private bool EntreMinEtMax(Coverage protection) =>
            (Produit(protection)?.MinAmtOfBase == null || Montant(protection) >= Produit(protection).MinAmtOfBase) && (Produit(protection)?.MaxAmtOfBase == null || Montant(protection) <= Produit(protection).MaxAmtOfBase);

        /// <summary>
        /// This and the four methods that follow run the same min/max test; only their names
        /// differ.
        /// </summary>
        private bool CoverageHasAmountMinMaxUnSeulMontantParAge(IPACoverageEx protection) => EntreMinEtMax(protection);

        private bool CoverageHasAmountMinMaxUnSeulMontantParAgeMaladieGrave(IPACoverageEx protection) => EntreMinEtMax(protection);

        private bool Validation_304_308_ParDefaut(IPACoverageEx protection) => EntreMinEtMax(protection);

        private bool Validation_304_308_MaladieGrave(IPACoverageEx protection) => EntreMinEtMax(protection);

        private bool Validation_304_308_Invalidite(IPACoverageEx protection) => EntreMinEtMax(protection);

        /// <summary>
        /// Fails when the amount is below the minimum without transformation; with no extension or
        /// no minimum set, the rule passes.
        /// </summary>
        private bool MontantProduitSpecifiqueTropPetit(IPACoverageEx protection) => ExtensionProduit(protection)?.IPAMontantMinimumSansTransformation == null || Montant(protection) >= ExtensionProduit(protection).IPAMontantMinimumSansTransformation;

        /// <summary>
        /// Les règles de montant maximal de la police (PoliceMontantMaximal, MontantTotalMG...)
        /// passent pour la police de la protection.
        /// </summary>
        private bool ValidationPoliceMontantMaximal(IPACoverageEx protection) =>
            !(protection.Policy is IPAPolicyEx police)
            || _policyValidators.All(v => v.Validate(new ValidationContext<IPAPolicyEx>(police, new PropertyChain(), _rulesetValidatorSelector)).IsValid);

        private bool OptionAutonomieMontantDoitEtreDuBonMultiple(IPACoverageEx protection)
        {
            // The multiple comes from the autonomy option's guarantee settings for the policy's
            // product code, not the coverage's.
            var multiple = _serviceProduitGarantie.ObtenirIPAGarantieComp(protection.Policy.PolicyProductCode, CoverageProductCode.OptionAutonomie, EstCotationSpeciale(protection)).Donnees.IPAMultipleMontantProtection;
            // A multiple of 0 turns the check off and keeps the modulo from dividing by zero. With
            // 5000, child amounts 10000 and 15000 pass and 12000 fails. Only autonomy children are
            // tested, so a coverage without any passes.
            return multiple == 0 || protection.ChildCoverages.Where(c => c.ProductCode == CoverageProductCode.OptionAutonomie).All(c => Montant(c) % multiple == 0);
        }

        #endregion

        #region Surprimes

        /// <summary>
        /// Inclusive on both ends, with bounds from the policy product's limits; an insured without
        /// a permanent table rating passes.
        /// </summary>
        private bool PourcentageSurprimeEntreMinEtMax(IPACoverageEx protection) =>
            Assures(protection).All(a => a.PermTableRating == null || (a.PermTableRating >= Limites(protection).IPAPourcentageMinSurprime && a.PermTableRating <= Limites(protection).IPAPourcentageMaxSurprime));

        /// <summary>
        /// Same pattern, applied to the permanent flat extra against the amount bounds.
        /// </summary>
        private bool MontantSurprimeEntreMinEtMax(IPACoverageEx protection) =>
            Assures(protection).All(a => a.PermFlatExtra == null || (a.PermFlatExtra >= Limites(protection).IPAMontantMinSurprime && a.PermFlatExtra <= Limites(protection).IPAMontantMaxSurprime));

        /// <summary>
        /// Only the temporary extra's duration is bounded here; its amount is tied to the duration
        /// by CoherenceDureeMontant.
        /// </summary>
        private bool DureeSurprimeEntreMinEtMax(IPACoverageEx protection) =>
            Assures(protection).All(a => a.TempFlatExtraDuration == null || (a.TempFlatExtraDuration >= Limites(protection).IPADureeMinSurprime && a.TempFlatExtraDuration <= Limites(protection).IPADureeMaxSurprime));

        /// <summary>
        /// Amount and duration must both be positive or both be zero, with null counting as 0.
        /// Amount 5 with duration 0 fails; both null passes.
        /// </summary>
        private static bool CoherenceDureeMontant(IPACoverageEx protection) =>
            Assures(protection).All(a => (a.TempFlatExtra.GetValueOrDefault() > 0) == (a.TempFlatExtraDuration.GetValueOrDefault() > 0));

        /// <summary>
        /// Sur une temporaire, la surprime ne s'applique pas à l'exonération au dernier décès.
        /// </summary>
        private static bool SurprimeExoDernierDeces(IPACoverageEx protection) =>
            protection.CoverageLivesType == CoverageLivesType.Single || !Assures(protection).Any(a => a.InsuredHasRating);

        /// <summary>
        /// A single-life coverage may have zero or one insured. Any other lives type needs at least
        /// two, so a joint coverage with one insured fails.
        /// </summary>
        private static bool TypeProtectionCoherence(IPACoverageEx protection) =>
            protection.CoverageLivesType == CoverageLivesType.Single ? protection.InsuredCoverages.Count <= 1 : protection.InsuredCoverages.Count > 1;

        #endregion

        #region Options

        /// <summary>
        /// Counts the child coverages whose code is among those given: zero or one passes, two
        /// fails.
        /// </summary>
        private static bool UneSeuleOptionParmi(IPACoverageEx protection, params CoverageProductCode[] codes) => protection.ChildCoverages.Count(c => codes.Contains(c.ProductCode)) <= 1;

        private static bool MaladieGraveUneSeuleOptionGAVouGRPD(IPACoverageEx protection) =>
            UneSeuleOptionParmi(protection, Constants.CoverageProductCode.OptionGAV, Constants.CoverageProductCode.OptionGRPD);

        /// <summary>
        /// Any two of the autonomy option and the three health options fail together, and so do two
        /// children with the same code.
        /// </summary>
        private static bool MaladieGraveUneSeuleOptionAutonomieOuSante(IPACoverageEx protection) =>
            UneSeuleOptionParmi(protection, Constants.CoverageProductCode.OptionAutonomie, Constants.CoverageProductCode.OptionSanteVie, Constants.CoverageProductCode.OptionSante65, Constants.CoverageProductCode.OptionSante15);

        #endregion

        #region Cotation spéciale

        /// <summary>
        /// Uses the absolute value, so negative adjustments are held to the same bound of 100 as
        /// positive ones; null passes.
        /// </summary>
        private bool PourcentageAjustementPrimeMinMax(IPACoverageEx protection) => protection.PourcentageAjustementPrime == null || Math.Abs(protection.PourcentageAjustementPrime.Value) <= PourcentageMaximal;

        /// <summary>
        /// Only a negative duration fails; 0 and null pass.
        /// </summary>
        private bool DureeAjustementPrimeMinMax(IPACoverageEx protection) => protection.DureeAjustementPrime == null || protection.DureeAjustementPrime >= 0;

        private bool PoucentageAjustementCommissionMinMax(IPACoverageEx protection) => protection.PoucentageAjustementCommission == null || Math.Abs(protection.PoucentageAjustementCommission.Value) <= PourcentageMaximal;

        /// <summary>
        /// Only special-quote coverages are checked; all others pass.
        /// </summary>
        private bool CodeDePlanEstValide(IPACoverageEx protection) => !protection.EstCotationSpeciale || Produit(protection) != null;

        #endregion

        #region Invalidité

        /// <summary>
        /// True for either of the two accident 24h codes.
        /// </summary>
        private bool EstProtectionAccidentSoloEssentiel(IPACoverageEx protection) =>
            protection.ProductCode == Constants.CoverageProductCode.IV_Essentiel_Accident24h || protection.ProductCode == Constants.CoverageProductCode.IV_Essentiel_Accident24hNLE;

        private bool EstProtectionMaladieSoloEssentiel(IPACoverageEx protection) => protection.ProductCode == Constants.CoverageProductCode.SoloEssentielMaladie;

        /// <summary>
        /// Both the waiting period and the benefit period must be non-empty text.
        /// </summary>
        private static bool PeriodesRenseignees(IPACoverageEx protection) => !string.IsNullOrEmpty(protection.PeriodeAttente) && !string.IsNullOrEmpty(protection.PeriodeIndemnisation);

        /// <summary>
        /// This rule, InvaliditeSoloEssentielValiderPeriodeIndemnisation and
        /// PeriodeIndemnisationAssureEnceinte each test only that the benefit period is filled in.
        /// </summary>
        private bool InvaliditeValiderPeriodeIndemnisation(IPACoverageEx protection) => !string.IsNullOrEmpty(protection.PeriodeIndemnisation);

        private bool InvaliditeSoloEssentielValiderPeriodeIndemnisation(IPACoverageEx protection) => !string.IsNullOrEmpty(protection.PeriodeIndemnisation);

        private bool ValidationRegleIndemnisation2(IPACoverageEx protection) => PeriodesRenseignees(protection);

        /// <summary>
        /// Les choix d'heures 2 et 3 demandent une période d'attente.
        /// </summary>
        private bool PeriodeAttenteChoixHeuresSemaine2(IPACoverageEx protection) => !EstChoixHeureSemaine(protection, 2) || !string.IsNullOrEmpty(protection.PeriodeAttente);

        /// <summary>
        /// Same as the choice 2 rule, but for choice 3; any other choice passes.
        /// </summary>
        private bool PeriodeAttenteChoixHeuresSemaine3(IPACoverageEx protection) => !EstChoixHeureSemaine(protection, 3) || !string.IsNullOrEmpty(protection.PeriodeAttente);

        private bool PeriodeIndemnisationAssureEnceinte(IPACoverageEx protection) => !string.IsNullOrEmpty(protection.PeriodeIndemnisation);

        /// <summary>
        /// Une entreprise preneur demande une période d'indemnisation.
        /// </summary>
        private bool PreneurEntreprisePeriodeIndemnisation(IPACoverageEx protection) =>
            !((protection.Policy as IPAPolicyEx)?.IPA_PersonnesMorales.Any(e => e.IPA_EstPreneur) ?? false) || !string.IsNullOrEmpty(protection.PeriodeIndemnisation);

        /// <summary>
        /// The amount is capped at one twelfth of Revenu: with 60000 the cap is 5000, so 5001
        /// fails. No occupational information or no income means a pass.
        /// </summary>
        private bool ValiderSommeRenteSoloEssentiel(IPACoverageEx protection) =>
            ObtenirRenseignementProfessionnel(protection)?.Revenu == null || Montant(protection) <= ObtenirRenseignementProfessionnel(protection).Revenu.Value / 12m;

        /// <summary>
        /// Only coverages whose CoverageType is Coverage need a benefit period; riders and other
        /// types pass.
        /// </summary>
        private bool ValiderIntegritePeriodeIndemnisation(IPACoverageEx protection) => protection.CoverageType != CoverageType.Coverage || !string.IsNullOrEmpty(protection.PeriodeIndemnisation);

        private bool ValiderIntegritePeriodeAttente(IPACoverageEx protection) => protection.CoverageType != CoverageType.Coverage || !string.IsNullOrEmpty(protection.PeriodeAttente);

        /// <summary>
        /// Null passes, while 0 and negative durations fail.
        /// </summary>
        private bool CoverageDuration(IPACoverageEx protection) => protection.CoverageDuration == null || protection.CoverageDuration > 0;

        #endregion

        #region États

        /// <summary>
        /// EntityInfo is the coverage number from the illustration utility plus one, so a missing
        /// number gives 0 + 1 = 1. Limits default to an empty list, so every message carries one.
        /// </summary>
        private ValidationMessage Etat(Coverage protection, ValidationMessageType type, List<object> limites = null) => new ValidationMessage
        {
            EntityId = protection.CoverageId,
            EntityType = EntityType.Coverage,
            EntityInfo = _serviceUtilitaireIllustration.ObtenirNoCouverture(protection).Donnees.GetValueOrDefault() + 1,
            Type = type,
            Limits = limites ?? new List<object>()
        };

        /// <summary>
        /// Every state builder here reports an Error; they differ only in the limits they attach.
        /// </summary>
        private ValidationMessage GetCoverageValidatorState(IPACoverageEx protection) => Etat(protection, ValidationMessageType.Error);

        private ValidationMessage GetCoverageValidatorState(IPACoverageEx protection, List<object> limites) => Etat(protection, ValidationMessageType.Error, limites);

        private ValidationMessage GetCoverageValidatorErrorState(IPACoverageEx protection) => Etat(protection, ValidationMessageType.Error);

        private ValidationMessage GetValidationMessage(IPACoverageEx protection) => Etat(protection, ValidationMessageType.Error);

        private ValidationMessage GetCoverageValidatorPourProposState(IPACoverageEx protection) => Etat(protection, ValidationMessageType.Error);

        private ValidationMessage GetCoverageValidatorStateDuration(IPACoverageEx protection) => Etat(protection, ValidationMessageType.Error);

        /// <summary>
        /// The one limit is the minimum without transformation, or null when the product has no
        /// extension.
        /// </summary>
        private ValidationMessage GetCoverageValidatorStateForMontantTropPetit(IPACoverageEx protection) =>
            Etat(protection, ValidationMessageType.Error, new List<object> { ExtensionProduit(protection)?.IPAMontantMinimumSansTransformation });

        /// <summary>
        /// Sends the product's minimum and maximum, either of which may be null.
        /// </summary>
        private ValidationMessage GetCoverageValidatorStateAmountMinMaxVariationMontantParAge(IPACoverageEx protection) =>
            Etat(protection, ValidationMessageType.Error, new List<object> { Produit(protection)?.MinAmtOfBase, Produit(protection)?.MaxAmtOfBase });

        /// <summary>
        /// Uses the same Revenu / 12 as the check, so the message shows the cap the amount went
        /// over.
        /// </summary>
        private ValidationMessage GetCoverageValidatorStateForSommeRenteSoloEssentiel(IPACoverageEx protection) =>
            Etat(protection, ValidationMessageType.Error, new List<object> { ObtenirRenseignementProfessionnel(protection)?.Revenu / 12m });

        /// <summary>
        /// Lowest MinIssueAge and highest MaxIssueAge across the classes: with classes 0 to 17 and
        /// 18 to 60, the limits are 0 and 60.
        /// </summary>
        private ValidationMessage GetInsuredCoverageValidatorStateForAgeAndCovProducts(IPACoverageEx protection) =>
            Etat(protection, ValidationMessageType.Error, new List<object> { Classes(protection).Min(u => u.MinIssueAge), Classes(protection).Max(u => u.MaxIssueAge) });

        private ValidationMessage GetInsuredCoverageValidatorStateForInsuredCoverageClassPrefIsValid(IPACoverageEx protection) => Etat(protection, ValidationMessageType.Error);

        private ValidationMessage GetInsuredCoverageValidatorStateForSurprimePourcentage(IPACoverageEx protection) =>
            Etat(protection, ValidationMessageType.Error, new List<object> { Limites(protection).IPAPourcentageMinSurprime, Limites(protection).IPAPourcentageMaxSurprime });

        private ValidationMessage GetInsuredCoverageValidatorStateForSurprimeMontant(IPACoverageEx protection) =>
            Etat(protection, ValidationMessageType.Error, new List<object> { Limites(protection).IPAMontantMinSurprime, Limites(protection).IPAMontantMaxSurprime });

        private ValidationMessage GetInsuredCoverageValidatorStateForSurprimeDuree(IPACoverageEx protection) =>
            Etat(protection, ValidationMessageType.Error, new List<object> { Limites(protection).IPADureeMinSurprime, Limites(protection).IPADureeMaxSurprime });

        /// <summary>
        /// Sends 100 as the one limit, shared by both percentage rules.
        /// </summary>
        private ValidationMessage GetCottationSpecialeValidatorState(IPACoverageEx protection) => Etat(protection, ValidationMessageType.Error, new List<object> { PourcentageMaximal });

        private ValidationMessage GetCotationSpecialeErreurCotationSpeciale(IPACoverageEx protection) => Etat(protection, ValidationMessageType.Error);

        /// <summary>
        /// Les âges d'émission de la classe liée à l'option GRP du produit donné.
        /// </summary>
        private ValidationMessage ObtenirParametresPourMauvaisAge(IPACoverageEx protection, CoverageProductCode productCode)
        {
            // Takes the first class whose extension's GRP product code equals the given code; when
            // none matches, both limits are sent as null.
            var classe = Classes(protection).FirstOrDefault(u => (u.OLifEExtension as VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions.IPAUnderwritingClassProductOLifEExtension)?.IPAProductCodeGRP == productCode);
            return Etat(protection, ValidationMessageType.Error, new List<object> { classe?.MinIssueAge, classe?.MaxIssueAge });
        }

        #endregion
    }
}
