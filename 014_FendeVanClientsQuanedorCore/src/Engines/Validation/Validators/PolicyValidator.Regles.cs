/*
 * Holds the predicates and message states used by PolicyValidator's rules. Each predicate takes
 * the whole policy and returns true when it passes. Many treat a missing value, such as a null
 * date or absent professional info, as passing, so that a separate rule can report it. Limits come
 * from the product configuration service: Limites gives per-product counts and amounts, and
 * ConfigurationPlateforme gives platform settings. Premiums are read from _dataProvider by policy,
 * calculation key and coverage. Every state goes through Etat, which stamps the policy id, message
 * type, target entity type and a list of limits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Validation.Common;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using Constantes = FendeVan.Clients.Quanedor.Core.Constants;
using FamilleProduit = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;
using ProvinceAcordCode = FendeVan.Clients.Quanedor.Core.Types.Enums.ProvinceAcordCode;
using IPAConfiguration = VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions.IPAConfiguration;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Validators
{
    /// <summary>
    /// Les prédicats et les états des règles de PolicyValidator : chaque règle lit la police, ses
    /// assurés, ses protections et les limites de la configuration de sa plateforme.
    /// </summary>
    public partial class PolicyValidator
    {
        /// <summary>
        /// Platform product codes, compared with PolicyProductCode to select the platform-specific
        /// rules.
        /// </summary>
        private const string PlateformeVieUniverselle = "1037400002";
        private const string PlateformeInvalidite = "1037400004";
        private const string PlateformeSoinsSante = "1037400005";
        /// <summary>
        /// Placement allocations are percentages and must add up to this total.
        /// </summary>
        private const int PourcentageTotalPlacement = 100;
        /// <summary>
        /// Threshold used both in the waiting-period predicate and as the parameter of its message.
        /// </summary>
        private const int JoursAssuranceEmploi = 120;
        /// <summary>
        /// Age boundary that separates minors from adults for the critical-illness totals and the
        /// child-age rule.
        /// </summary>
        private const int AgeMajorite = 18;

        #region Familles et renseignements

        private static bool EstInvalidite(IPAPolicyEx police) => police.PolicyProductCode == PlateformeInvalidite;

        private static bool EstSoinsSante(IPAPolicyEx police) => police.PolicyProductCode == PlateformeSoinsSante;

        /// <summary>
        /// Both sides are cast to int, so the policy's product type and the family enum match by
        /// underlying number.
        /// </summary>
        private static bool EstFamille(IPAPolicyEx police, FamilleProduit famille) => (int)police.PolicyProductType == (int)famille;

        /// <summary>
        /// The solo families require the disability platform as well as the product type, so a
        /// matching type on another platform never counts.
        /// </summary>
        private static bool EstSoloProprio(IPAPolicyEx police) => EstInvalidite(police) && EstFamille(police, FamilleProduit.OLI_PRODTYPE_SOLO_PROPRIO);

        private static bool EstSoloAssuranceSalaire(IPAPolicyEx police) => EstInvalidite(police) && EstFamille(police, FamilleProduit.OLI_PRODTYPE_SOLO_ASSURANCE_SALAIRE);

        private static bool EstSoloEssentiel(IPAPolicyEx police) => EstInvalidite(police) && EstFamille(police, FamilleProduit.OLI_PRODTYPE_INVALIDITE_ASSURANCE_ESSENTIEL);

        private static bool EstSoloAssSalaireOuEssentiel(IPAPolicyEx police) => EstSoloAssuranceSalaire(police) || EstSoloEssentiel(police);

        private static bool EstInvaliditeSoloProprioOuAssSalaire(IPAPolicyEx police) => EstSoloProprio(police) || EstSoloAssuranceSalaire(police);

        /// <summary>
        /// With no professional info the class is null, which matches only if
        /// _classesProfessionXouCi contains null.
        /// </summary>
        private bool EstClasseProfessionXouCI(IPAPolicyEx police) => _classesProfessionXouCi.Contains(police.RenseignementProfessionnel?.Classe);

        /// <summary>
        /// With no professional info the comparison is false.
        /// </summary>
        private static bool EstChoixHeureSemaine(IPAPolicyEx police, int choix) => police.RenseignementProfessionnel?.ChoixHeureSemaine == choix;

        private static bool EstChoixAdmissibiliteEssentiel(IPAPolicyEx police, int choix) => police.RenseignementProfessionnel?.ChoixAdmissibiliteEssentiel == choix;

        private static bool EstCouvertAssuranceEmploi(IPAPolicyEx police) => police.RenseignementProfessionnel?.CouvertAssuranceEmploi == true;

        private static bool EstCouvertRegimeIndemnisationAccidentTravail(IPAPolicyEx police) => police.RenseignementProfessionnel?.CouvertRegimeIndemnisation == true;

        private static bool EstProvince(IPAPolicyEx police, ProvinceAcordCode province) => police.IPA_CodeProvince == (int)province;

        /// <summary>
        /// A null status never matches; any of the listed values is accepted.
        /// </summary>
        private static bool EstSituationFamiliale(IPAPolicyEx police, params int[] situations) => police.SituationFamiliale != null && situations.Contains(police.SituationFamiliale.Value);

        /// <summary>
        /// Looks at every coverage, riders included.
        /// </summary>
        private static bool ProtectionEstPresente(IPAPolicyEx police, CoverageProductCode productCode) => police.Coverages.Any(c => c.ProductCode == productCode);

        private static bool AvenantInvaliditePartielleEstPresent(IPAPolicyEx police) =>
            ProtectionEstPresente(police, Constantes.CoverageProductCode.IV_InvaliditePartielle10) || ProtectionEstPresente(police, Constantes.CoverageProductCode.IV_InvaliditePartielle165);

        private static bool OptionAssurabiliteFutureEstPresente(IPAPolicyEx police) => ProtectionEstPresente(police, Constantes.CoverageProductCode.OptionAssurabilitFuture);

        /// <summary>
        /// Calls the service every time it is used; nothing is cached here.
        /// </summary>
        private IPALimitConfiguration Limites(IPAPolicyEx police) => _serviceConfigurationProduit.ObtenirLimites(police.PolicyProductCode).Donnees;

        /// <summary>
        /// Base coverages only; riders (CovOption) are excluded.
        /// </summary>
        private static IEnumerable<Coverage> Protections(IPAPolicyEx police) => police.Coverages.Where(c => c.CoverageType == CoverageType.Coverage);

        /// <summary>
        /// IsOwner must be true; null counts as not an owner.
        /// </summary>
        private static IEnumerable<Insured> Preneurs(IPAPolicyEx police) => police.Insureds.Where(i => i.IsOwner == true);

        private static int? Age(Insured assure) => assure.Participant?.Age;

        /// <summary>
        /// Flattens the insured links of every coverage with the code and skips links without an
        /// insured. An insured on two such coverages appears twice.
        /// </summary>
        private static IEnumerable<Insured> AssuresSur(IPAPolicyEx police, CoverageProductCode productCode) =>
            police.Coverages.Where(c => c.ProductCode == productCode).SelectMany(c => c.InsuredCoverages).Select(ic => ic.Insured).Where(i => i != null);

        /// <summary>
        /// Uses the amount of the first case transaction, or 0 when there is none.
        /// </summary>
        private decimal MontantProtection(Coverage protection) => protection.CaseTransactions?.FirstOrDefault()?.Amount ?? 0m;

        private decimal SommeRentes(IPAPolicyEx police) => Protections(police).Sum(MontantProtection);

        /// <summary>
        /// Sums the calculated value for every coverage, riders included, and a missing value
        /// counts as 0. Example: per-coverage values of 100, none and 50 give 150.
        /// </summary>
        private decimal Prime(IPAPolicyEx police, string cleCalcul) =>
            police.Coverages.Sum(c => Convert.ToDecimal(_dataProvider.GetValue(police.PolicyId, cleCalcul, c.CoverageId, EntityType.Coverage)?.Value ?? 0m));

        #endregion

        #region Date d'effet

        /// <summary>
        /// A null effective date fails only here; the other date predicates let it pass.
        /// </summary>
        private static bool ValidEffectiveDateNotNullDate(IPAPolicyEx police) => police.EffectiveDate != null;

        /// <summary>
        /// La date d'effet ne peut précéder de plus de six mois la date du jour.
        /// </summary>
        private static bool ValidEffectiveDateMinimumDate(IPAPolicyEx police) => police.EffectiveDate == null || police.EffectiveDate.Value.Date >= DateTimeIPA.Now.Date.AddMonths(-6);

        /// <summary>
        /// Compares only the day of the month with _prohibitedCapsilDays; a null date passes.
        /// </summary>
        private bool PolicyHasEffectiveDateNotProhibitedDays(IPAPolicyEx police) => police.EffectiveDate == null || !_prohibitedCapsilDays.Contains(police.EffectiveDate.Value.Day);

        /// <summary>
        /// Compares the date parts only, so the time of day is ignored.
        /// </summary>
        private static bool DateEffectiveEgalDateDuJour(IPAPolicyEx police) => police.EffectiveDate == null || police.EffectiveDate.Value.Date == DateTimeIPA.Now.Date;

        /// <summary>
        /// Une proposition ne se fait que sur une illustration dont la date d'effet n'est pas passée.
        /// </summary>
        private static bool PolicyHasEffectiveDateValidePourPropo(IPAPolicyEx police) => police.EffectiveDate != null && police.EffectiveDate.Value.Date >= DateTimeIPA.Now.Date;

        private IPAConfiguration ConfigurationPlateforme(IPAPolicyEx police) => _serviceConfigurationProduit.ObtenirConfigurationPlateforme(police.PolicyProductCode).Donnees.IPAConfiguration;

        /// <summary>
        /// Compares the full DateTime, time included, against the platform's minimum establishment
        /// date; a null date passes.
        /// </summary>
        private bool ADateEtablissementValideVU(IPAPolicyEx police) => police.EffectiveDate == null || police.EffectiveDate.Value >= ConfigurationPlateforme(police).IPADateEtablissementMin;

        #endregion

        #region Proposition

        /// <summary>
        /// Passes when there is no route id or no proposal document.
        /// </summary>
        private static bool NouvellePropoAbsente(IPAPolicyEx police) => string.IsNullOrEmpty(police.IdParcours) || !police.IPA_DocumentProposition.Any();

        /// <summary>
        /// Les clients créés par défaut (sans nom) doivent être remplacés avant la proposition.
        /// </summary>
        private static bool ClientParDefautAbsents(IPAPolicyEx police) => police.Insureds.All(i => !string.IsNullOrWhiteSpace(i.Participant?.FirstName) && !string.IsNullOrWhiteSpace(i.Participant?.LastName));

        /// <summary>
        /// A legal person with a blank name counts as a default one; an empty list passes.
        /// </summary>
        private static bool EntrepriseParDefautAbsents(IPAPolicyEx police) => police.IPA_PersonnesMorales.All(e => !string.IsNullOrWhiteSpace(e.IPA_RaisonSocialeNom));

        #endregion

        #region Nombres de preneurs, d'assurés, d'entreprises et de protections

        /// <summary>
        /// Owners are the insureds with IsOwner plus the legal persons flagged IPA_EstPreneur.
        /// Example: one owner insured and one owner company count as 2 against MinNbPreneur.
        /// </summary>
        private bool ValidMinOwnerCountReached(IPAPolicyEx police) => Preneurs(police).Count() + police.IPA_PersonnesMorales.Count(e => e.IPA_EstPreneur) >= Limites(police).MinNbPreneur;

        private bool ValidMaxOwnerCountReached(IPAPolicyEx police) => Preneurs(police).Count() + police.IPA_PersonnesMorales.Count(e => e.IPA_EstPreneur) <= Limites(police).MaxNbPreneur;

        /// <summary>
        /// Un produit CPP (protection conjointe payable au premier décès) ne compte qu'un preneur.
        /// </summary>
        private bool ValiderNombrePreneursCPP(IPAPolicyEx police) => !UnProduitCPPPresentDansPolice(police) || Preneurs(police).Count() + police.IPA_PersonnesMorales.Count(e => e.IPA_EstPreneur) <= 1;

        /// <summary>
        /// Solo-proprio limits company owners and individual owners separately, so one of each
        /// passes.
        /// </summary>
        private static bool ValiderPreneurSoloProprioUneEntreprise(IPAPolicyEx police) => police.IPA_PersonnesMorales.Count(e => e.IPA_EstPreneur) <= 1;

        private static bool ValiderPreneurSoloProprioMaxPreneurPersonnePhysique(IPAPolicyEx police) => Preneurs(police).Count() <= 1;

        /// <summary>
        /// Here individual and company owners are counted together, so one of each fails.
        /// </summary>
        private static bool ValiderPreneurSoloSalaireEssentielMaxPreneur(IPAPolicyEx police) => Preneurs(police).Count() + police.IPA_PersonnesMorales.Count(e => e.IPA_EstPreneur) <= 1;

        /// <summary>
        /// Each individual owner needs at least one coverage link; a policy with no individual
        /// owners passes.
        /// </summary>
        private static bool ValiderPreneurSoloSalaireEssentielPreneurEstAssure(IPAPolicyEx police) => !Preneurs(police).Any() || Preneurs(police).All(p => p.InsuredCoverages.Any());

        /// <summary>
        /// En assurance salaire, le preneur entreprise demande la garantie de remboursement des primes.
        /// </summary>
        private static bool ValiderPreneurEntrepriseGRP(IPAPolicyEx police) => !police.IPA_PersonnesMorales.Any(e => e.IPA_EstPreneur) || ProtectionEstPresente(police, Constantes.CoverageProductCode.INVALIDITE_GRP);

        /// <summary>
        /// Counts every insured and every legal person, whether owner or not.
        /// </summary>
        private bool ValidMaxInsuredEntrepriseCountReached(IPAPolicyEx police) => police.Insureds.Count + police.IPA_PersonnesMorales.Count <= Limites(police).MaxNbTotal;

        private bool ValidMaxEntrepriseCountReached(IPAPolicyEx police) => police.IPA_PersonnesMorales.Count <= Limites(police).MaxNbEntreprise;

        private bool ValidMaxInsuredCountReached(IPAPolicyEx police) => police.Insureds.Count <= Limites(police).MaxNbOfInsureds;

        private bool ValidMinInsuredCountReached(IPAPolicyEx police) => police.Insureds.Count >= Limites(police).MinNbOfInsureds;

        /// <summary>
        /// Only base coverages count toward the coverage minimum and maximum.
        /// </summary>
        private bool ValidMinCoverageCountReached(IPAPolicyEx police) => Protections(police).Count() >= Limites(police).MinNbOfCoverages;

        private bool ValidMaxCoverageCountReached(IPAPolicyEx police) => Protections(police).Count() <= Limites(police).MaxNbOfCoverages;

        #endregion

        #region Fréquence et primes

        /// <summary>
        /// PaymentMode must be a declared member of PaymentMode and must not be Unknown.
        /// </summary>
        private static bool ValidFrequenceValueIsValid(IPAPolicyEx police) => Enum.IsDefined(typeof(PaymentMode), police.PaymentMode) && police.PaymentMode != (int)PaymentMode.Unknown;

        /// <summary>
        /// Compares the policy-wide sum of "PrimeAnnuelle" with the minimum, bound included.
        /// </summary>
        private bool ValidHasMinimumPremiumAmountYearly(IPAPolicyEx police) => Prime(police, "PrimeAnnuelle") >= Limites(police).MinPrimeAnnuelle;

        private bool ValidHasMinimumPremiumAmountModale(IPAPolicyEx police) => Prime(police, "PrimeModale") >= Limites(police).MinPrimeModale;

        /// <summary>
        /// Le montant d'exonération calculé sur la garantie EPI ne dépasse pas le montant de la protection qui la porte.
        /// </summary>
        private bool ValiderABonMontantEXOsurGarantieEPI(IPAPolicyEx police) =>
            police.Coverages.Where(c => c.ProductCode == CoverageProductCode.RenteJumelierMax1037419005 && c.ParentCoverage != null)
                .All(c => Convert.ToDecimal(_dataProvider.GetValue(police.PolicyId, "PrimeAnnuelle", c.CoverageId, EntityType.Coverage)?.Value ?? 0m) <= Prime(police, "PrimeAnnuelle"));

        /// <summary>
        /// A configured maximum of 0 disables the check.
        /// </summary>
        private bool ValiderMontantInferieurAuMaximum(IPAPolicyEx police) => Protections(police).Sum(MontantProtection) <= Limites(police).IPAMaxSommeMntProtections || Limites(police).IPAMaxSommeMntProtections == 0;

        #endregion

        #region Garanties et combinaisons

        /// <summary>
        /// Groups rider coverages by insured id; a rider that covers two insureds appears in both
        /// groups.
        /// </summary>
        private static IEnumerable<IGrouping<int, Coverage>> OptionsParAssure(IPAPolicyEx police) =>
            police.Coverages.Where(c => c.CoverageType == CoverageType.CovOption).SelectMany(c => c.InsuredCoverages.Select(ic => new { ic.InsuredId, c })).GroupBy(x => x.InsuredId, x => x.c);

        /// <summary>
        /// Un assuré ne porte pas deux fois la même garantie.
        /// </summary>
        private static bool ValidCovOptionsCombination(IPAPolicyEx police) => OptionsParAssure(police).All(g => g.Select(c => c.ProductCode).Distinct().Count() == g.Count());

        /// <summary>
        /// Each insured may carry at most one rider among the listed codes. Example: one insured
        /// with both ProtectionAccident and FractureAccidentelle fails.
        /// </summary>
        private static bool AuPlusUneParAssure(IPAPolicyEx police, params CoverageProductCode[] codes) => OptionsParAssure(police).All(g => g.Count(c => codes.Contains(c.ProductCode)) <= 1);

        private static bool ValiderUneSeule_GA_OU_GAE_ParAssure(IPAPolicyEx police) =>
            AuPlusUneParAssure(police, Constantes.CoverageProductCode.GarantieAssurabilite, Constantes.CoverageProductCode.GarantieAssurabiliteEntreprise, Constantes.CoverageProductCode.VU_GarantieAssurabilite, Constantes.CoverageProductCode.VU_GarantieAssurabiliteEntreprise);

        private static bool ValiderUneSeule_AC_OU_FR_ParAssure(IPAPolicyEx police) =>
            AuPlusUneParAssure(police, Constantes.CoverageProductCode.ProtectionAccident, Constantes.CoverageProductCode.FractureAccidentelle, Constantes.CoverageProductCode.VU_ProtectionAccident);

        /// <summary>
        /// Un enfant couvert par la fracture accidentelle enfant ne peut être sur la protection accident ou la fracture.
        /// </summary>
        private static bool ValiderEnfant_Sur_FRE_Peut_Pas_Etre_Sur_AC_OU_FR(IPAPolicyEx police)
        {
            // Kept as a list of ids, so the check below compares ids rather than object instances.
            var enfantsFRE = AssuresSur(police, Constantes.CoverageProductCode.FractureAccidentelleEnfant).Select(i => i.InsuredId).ToList();
            return !AssuresSur(police, Constantes.CoverageProductCode.ProtectionAccident).Concat(AssuresSur(police, Constantes.CoverageProductCode.FractureAccidentelle)).Any(i => enfantsFRE.Contains(i.InsuredId));
        }

        /// <summary>
        /// The two coverages cannot both appear anywhere on the policy, even on different insureds.
        /// </summary>
        private static bool Valider_Combinaison_GAE_EPI(IPAPolicyEx police) =>
            !(ProtectionEstPresente(police, Constantes.CoverageProductCode.GarantieAssurabiliteEntreprise) && ProtectionEstPresente(police, CoverageProductCode.RenteJumelierMax1037419005));

        /// <summary>
        /// La garantie d'assurabilité entreprise demande une entreprise preneur.
        /// </summary>
        private static bool Valider_Preneur_Entreprise_GAE(IPAPolicyEx police) =>
            !ProtectionEstPresente(police, Constantes.CoverageProductCode.GarantieAssurabiliteEntreprise) || police.IPA_PersonnesMorales.Any(e => e.IPA_EstPreneur);

        private IEnumerable<Insured> Enfants(IPAPolicyEx police) => police.Insureds.Where(i => i.InsuredType == InsuredType.Child);

        /// <summary>
        /// The maximum comes from the Enfant product and depends on special quotation. A missing
        /// product gives 0, so any child coverage then fails the maximum.
        /// </summary>
        private int ObtenirnbMaxCouvertureEnfant(IPAPolicyEx police) => _serviceProduitProtection.ObtenirProduit(CoverageProductCode.Enfant, police.EstCotationSpeciale).Donnees?.MaxCovInstances ?? 0;

        private static bool ValidMinEnfantSurGarantieEnfant(IPAPolicyEx police) => AssuresSur(police, CoverageProductCode.Enfant).Any();

        private bool ValidMaxEnfantSurGarantieEnfant(IPAPolicyEx police) => AssuresSur(police, CoverageProductCode.Enfant).Count() <= ObtenirnbMaxCouvertureEnfant(police);

        /// <summary>
        /// Every child insured must be on an Enfant coverage; a policy without children passes.
        /// </summary>
        private bool ValidToutEnfantsSurGarantie(IPAPolicyEx police)
        {
            var assuresGarantie = AssuresSur(police, CoverageProductCode.Enfant).Select(i => i.InsuredId).ToList();
            return Enfants(police).All(e => assuresGarantie.Contains(e.InsuredId));
        }

        private decimal MontantOptionAutonomie(IPAPolicyEx police) => police.Coverages.Where(c => c.ProductCode == CoverageProductCode.OptionAutonomie).Sum(MontantProtection);

        /// <summary>
        /// Le total des options autonomie ne dépasse pas le total des protections qui les portent.
        /// </summary>
        private bool OptionAutonomieMontantTotal(IPAPolicyEx police) =>
            MontantOptionAutonomie(police) <= police.Coverages.Where(c => c.ProductCode == CoverageProductCode.OptionAutonomie && c.ParentCoverage != null).Select(c => c.ParentCoverage).Distinct().Sum(MontantProtection);

        /// <summary>
        /// Sums the multi-class critical-illness coverages where at least one insured's age falls
        /// in the band; insureds without an age are ignored. A coverage held by both a minor and an
        /// adult counts in both totals.
        /// </summary>
        private decimal MontantTotalMG(IPAPolicyEx police, Func<int, bool> tranche) =>
            police.Coverages.Where(c => Constantes.CoverageProductCode.ObtenirCoverageProducCode_MaladieGrave_Ayant_Plusieurs_UnderwritingClass().Contains(c.ProductCode))
                .Where(c => c.InsuredCoverages.Any(ic => Age(ic.Insured) != null && tranche(Age(ic.Insured).Value))).Sum(MontantProtection);

        /// <summary>
        /// A maximum of 0 disables the check; minors and adults are each compared with the same
        /// IPAMaxSommeMntProtections.
        /// </summary>
        private bool ValiderMontantTotalMGAgeMineur(IPAPolicyEx police) => Limites(police).IPAMaxSommeMntProtections == 0 || MontantTotalMG(police, age => age < AgeMajorite) <= Limites(police).IPAMaxSommeMntProtections;

        private bool ValiderMontantTotalMGAgeAdulte(IPAPolicyEx police) => Limites(police).IPAMaxSommeMntProtections == 0 || MontantTotalMG(police, age => age >= AgeMajorite) <= Limites(police).IPAMaxSommeMntProtections;

        private static bool UnProduitCPPPresentDansPolice(IPAPolicyEx police) =>
            police.Coverages.Any(c => c.ProductCode == Constantes.CoverageProductCode.MG_T75_CPP || c.ProductCode == Constantes.CoverageProductCode.MG_T100_CPP);

        private static bool UnProduitCPPPresent(IPAPolicyEx police) => !UnProduitCPPPresentDansPolice(police);

        /// <summary>
        /// Un produit offert seul (standalone) est la seule protection de la police.
        /// </summary>
        private bool UneSeuleProtectionEnStandalone(IPAPolicyEx police) =>
            Protections(police).Count() <= 1 || !Protections(police).Any(c => ((IPAPolicyProductOLifEExtension)_serviceProduitPolice.ObtenirProduitPourProductCode(c.ProductCode).Donnees.OLifEExtension).IPAStandalone == 1);

        /// <summary>
        /// Insureds without an age pass. The limit IPACPP is read from the platform product's
        /// extension, which is cast to IPAPolicyProductOLifEExtension.
        /// </summary>
        private bool ValiderLimiteAgeCPP(IPAPolicyEx police) =>
            !UnProduitCPPPresentDansPolice(police) || police.Insureds.All(i => Age(i) == null || Age(i) <= ((IPAPolicyProductOLifEExtension)_serviceProduitPolice.ObtenirProduitPourCodePateforme(police.PolicyProductCode).Donnees.OLifEExtension).IPACPP);

        /// <summary>
        /// Needs at least one insured, and every base coverage must have at least one insured link.
        /// </summary>
        private static bool ValiderAssuresVieUniverselle(IPAPolicyEx police) => police.Insureds.Any() && Protections(police).All(c => c.InsuredCoverages.Any());

        /// <summary>
        /// Passes when there is no savings or no duration; otherwise the duration must reach the
        /// platform minimum.
        /// </summary>
        private bool EstDureeValide(IPAPolicyEx police) => police.IPAEpargne?.DureeDepot == null || police.IPAEpargne.DureeDepot >= ConfigurationPlateforme(police).IPAEpargne.IPADureeMin;

        #endregion

        #region Placements

        /// <summary>
        /// Passes only when the policy has at least one placement.
        /// </summary>
        private static bool RepartitionIdentiqueCelleParDefaut(IPAPolicyEx police) => police.IPAPlacements.Any();

        /// <summary>
        /// An empty list passes. Example: allocations of 60 and 40 pass; 60 and 30 fail.
        /// </summary>
        private static bool RepartitionPlacementTotal(IPAPolicyEx police) => !police.IPAPlacements.Any() || police.IPAPlacements.Sum(p => p.Repartition) == PourcentageTotalPlacement;

        /// <summary>
        /// Fails when two placements use the same fund.
        /// </summary>
        private static bool RepartitionPlacementFondDouble(IPAPolicyEx police) => police.IPAPlacements.Select(p => p.IdFonds).Distinct().Count() == police.IPAPlacements.Count;

        /// <summary>
        /// Only the universal-life platform requires at least one placement.
        /// </summary>
        private static bool RepartitionPlacementAucunFond(IPAPolicyEx police) => police.PolicyProductCode != PlateformeVieUniverselle || police.IPAPlacements.Any();

        /// <summary>
        /// Every allocation must be strictly positive.
        /// </summary>
        private static bool RepartitionPlacementRepartitionAZero(IPAPolicyEx police) => police.IPAPlacements.All(p => p.Repartition > 0);

        private bool RepartitionPlacementLimitePlacementMax(IPAPolicyEx police) => police.IPAPlacements.Count <= ConfigurationPlateforme(police).IPAEpargne.IPANbMaxPlacement;

        /// <summary>
        /// Lorsque le nombre maximal d'instructions est atteint, chaque placement atteint le montant minimal des fonds indiciels.
        /// </summary>
        private bool VerifierPresenceFondsGarantieOUInditiel(IPAPolicyEx police) =>
            police.IPAPlacements.Count < ConfigurationPlateforme(police).IPAEpargne.IPANbMaxPlacement
            || police.IPAPlacements.All(p => (police.IPAEpargne?.MontantSpecifie ?? 0m) * p.Repartition / PourcentageTotalPlacement >= ConfigurationPlateforme(police).IPAEpargne.IPAMntMinFondsIndice);

        #endregion

        #region Invalidité

        private static bool ValiderPrestations(IPAPolicyEx police) => police.Coverages.Any(c => c.CoverageType == CoverageType.Coverage);

        /// <summary>
        /// A null permanent table rating counts as 0; the maximum is inclusive.
        /// </summary>
        private bool ValiderSurprimePrestation(IPAPolicyEx police) => police.Insureds.All(i => (i.PermTableRating ?? 0) <= Limites(police).IPAPourcentageMaxSurprime);

        /// <summary>
        /// Every base coverage must have exactly one insured link.
        /// </summary>
        private static bool ValiderIntegritePrestation(IPAPolicyEx police) => Protections(police).All(c => c.InsuredCoverages.Count == 1);

        /// <summary>
        /// Every rider must hang on a parent coverage.
        /// </summary>
        private static bool ValiderIntegriteAvenants(IPAPolicyEx police) => police.Coverages.Where(c => c.CoverageType == CoverageType.CovOption).All(c => c.ParentCoverage != null);

        private static bool ProfessionSelectionnee(IPAPolicyEx police) => police.RenseignementProfessionnel?.IdProfession != null;

        private static bool EnPlateformeInvalidite(IPAPolicyEx police) => !EstInvalidite(police);

        /// <summary>
        /// L'assurance invalidité n'est pas offerte aux classes professionnelles X et CI.
        /// </summary>
        private static bool ValiderClasseProfessionX(IPAPolicyEx police) => police.RenseignementProfessionnel?.Classe != "X";

        /// <summary>
        /// Without professional info both the X and the CI checks pass.
        /// </summary>
        private static bool ValiderClasseProfessionCI(IPAPolicyEx police) => police.RenseignementProfessionnel?.Classe != "CI";

        /// <summary>
        /// Both a missing choice and a choice of 0 fail.
        /// </summary>
        private static bool ValiderNombreHeureTravaillees(IPAPolicyEx police) => police.RenseignementProfessionnel?.ChoixHeureSemaine != null && !EstChoixHeureSemaine(police, 0);

        /// <summary>
        /// Les périodes d'une prestation sont celles que les services IPA gardent sur la protection
        /// (PeriodeIndemnisation, PeriodeAttente).
        /// </summary>
        private static bool ValiderDuplicatsPeriodes(IPAPolicyEx police) =>
            Protections(police).OfType<IPACoverageEx>().GroupBy(c => new { c.PeriodeIndemnisation, c.PeriodeAttente }).All(g => g.Count() == 1);

        /// <summary>
        /// L'avenant d'invalidité partielle demande un choix d'heures travaillées par semaine.
        /// </summary>
        private static bool SoloProprioAvenantIPHeuresTravaillees(IPAPolicyEx police) => police.RenseignementProfessionnel?.ChoixHeureSemaine > 0;

        /// <summary>
        /// Same test as the solo-proprio version; without professional info, null &gt; 0 is false,
        /// so it fails.
        /// </summary>
        private static bool SoloAssSalaireAvenantIPHeuresTravaillees(IPAPolicyEx police) => police.RenseignementProfessionnel?.ChoixHeureSemaine > 0;

        /// <summary>
        /// OfType keeps only IPACoverageEx coverages, so base coverages of any other type are not
        /// checked.
        /// </summary>
        private static bool ValiderPeriodePPPH(IPAPolicyEx police) => Protections(police).OfType<IPACoverageEx>().All(c => c.PeriodeIndemnisation != null);

        private bool ValiderClasseProfesionnellePPPH(IPAPolicyEx police) => !EstClasseProfessionXouCI(police);

        /// <summary>
        /// The monthly maximum is the annual revenue divided by 12; without revenue it is
        /// decimal.MaxValue, so the rent checks pass. Example: revenue 60000 gives 5000.
        /// </summary>
        private decimal RenteMaximale(IPAPolicyEx police) => police.RenseignementProfessionnel?.Revenu == null ? decimal.MaxValue : police.RenseignementProfessionnel.Revenu.Value / 12m;

        private bool ValiderSommeRenteMaximaleSelonRevenu(IPAPolicyEx police) => SommeRentes(police) <= RenteMaximale(police);

        private bool ValiderSommeRenteMaximaleSansOAF(IPAPolicyEx police) => SommeRentes(police) <= RenteMaximale(police);

        /// <summary>
        /// Rider amounts are added to the base sum. Example: base 3000 plus 1500 of OAF is 4500,
        /// which passes against a maximum of 5000.
        /// </summary>
        private bool ValiderSommeRenteMaximaleAvecOAF(IPAPolicyEx police) =>
            SommeRentes(police) + police.Coverages.Where(c => c.ProductCode == Constantes.CoverageProductCode.OptionAssurabilitFuture).Sum(MontantProtection) <= RenteMaximale(police);

        /// <summary>
        /// The sum of base coverage amounts is compared with MinPremiumAmount.
        /// </summary>
        private bool ValiderSommeRenteMinimale(IPAPolicyEx police) => SommeRentes(police) >= Limites(police).MinPremiumAmount;

        /// <summary>
        /// Couvert par l'assurance emploi, l'assuré ne peut avoir une période d'attente de moins de 120 jours.
        /// </summary>
        private static bool ValiderSommeRenteMoinsDe120jours(IPAPolicyEx police) => Protections(police).All(c => (c.CoverageDuration ?? JoursAssuranceEmploi) >= JoursAssuranceEmploi);

        /// <summary>
        /// Each insured may carry at most one of the four partial or residual disability riders.
        /// </summary>
        private static bool CombinaisonAvenantInvalidite(IPAPolicyEx police) => AuPlusUneParAssure(police, Constantes.CoverageProductCode.IV_InvaliditePartielle10, Constantes.CoverageProductCode.IV_InvaliditePartielle165, Constantes.CoverageProductCode.IV_InvaliditeResiduelle10, Constantes.CoverageProductCode.IV_InvaliditeResiduelle65);

        /// <summary>
        /// A null or zero revenue fails.
        /// </summary>
        private bool RevenuMinMax(IPAPolicyEx police) => police.RenseignementProfessionnel?.Revenu > 0;

        /// <summary>
        /// The 24-hour accident coverage needs the compensation-plan flag set to true.
        /// </summary>
        private static bool Accident24hRegimeIndemnisation(IPAPolicyEx police) =>
            !ProtectionEstPresente(police, Constantes.CoverageProductCode.IV_Essentiel_Accident24h) || EstCouvertRegimeIndemnisationAccidentTravail(police);

        private bool ClasseProfessionnelleRegimeIndemnisation(IPAPolicyEx police) => !EstClasseProfessionXouCI(police);

        /// <summary>
        /// The two 24-hour accident variants cannot both be present.
        /// </summary>
        private static bool InvaliditeSoloEssentielAccident24H(IPAPolicyEx police) =>
            !(ProtectionEstPresente(police, Constantes.CoverageProductCode.IV_Essentiel_Accident24h) && ProtectionEstPresente(police, Constantes.CoverageProductCode.IV_Essentiel_Accident24hNLE));

        /// <summary>
        /// When RegroupeContrat is true, the GRP coverage is required; null or false passes.
        /// </summary>
        private static bool InvaliditeGrpRegroupementContrat(IPAPolicyEx police) =>
            police.RenseignementProfessionnel?.RegroupeContrat != true || ProtectionEstPresente(police, Constantes.CoverageProductCode.INVALIDITE_GRP);

        /// <summary>
        /// Like the indemnity-period check, this only looks at IPACoverageEx base coverages.
        /// </summary>
        private static bool PeriodeAttenteSoloEssentiel(IPAPolicyEx police) => Protections(police).OfType<IPACoverageEx>().All(c => c.PeriodeAttente != null);

        private static bool PeriodeIndemnisationSoloEssentiel(IPAPolicyEx police) => Protections(police).OfType<IPACoverageEx>().All(c => c.PeriodeIndemnisation != null);

        private bool RenteMensuelleSoloEssentiel(IPAPolicyEx police) => SommeRentes(police) <= RenteMaximale(police);

        /// <summary>
        /// Fails when the work-from-home choice is null.
        /// </summary>
        private static bool ValiderAvenantsTravailDomicile(IPAPolicyEx police) => police.RenseignementProfessionnel?.ChoixTravailDomicile != null;

        /// <summary>
        /// When OAF is present, no insured may be rated.
        /// </summary>
        private bool ValiderSurprimeAvecOAF(IPAPolicyEx police) => !OptionAssurabiliteFutureEstPresente(police) || police.Insureds.All(i => !i.InsuredHasRating);

        /// <summary>
        /// The OAF total may not exceed the sum of the base coverage amounts.
        /// </summary>
        private bool ValiderMontantOAF(IPAPolicyEx police) =>
            police.Coverages.Where(c => c.ProductCode == Constantes.CoverageProductCode.OptionAssurabilitFuture).Sum(MontantProtection) <= SommeRentes(police);

        #endregion

        #region Soins santé

        /// <summary>
        /// Fails when two insured records point at the same participant id.
        /// </summary>
        private static bool SoinsSanteAssureDoublon(IPAPolicyEx police) => police.Insureds.Select(i => i.ParticipantId).Distinct().Count() == police.Insureds.Count;

        /// <summary>
        /// Every insured of the given type must be on some coverage; a policy with none of that
        /// type passes.
        /// </summary>
        private static bool AdmissibiliteAssureSoinsSante(IPAPolicyEx police, InsuredType typeAssure) => police.Insureds.Where(i => i.InsuredType == typeAssure).All(i => i.InsuredCoverages.Any());

        private static bool SituationFamilialePresenceEnfant(IPAPolicyEx police) => police.Insureds.Any(i => i.InsuredType == InsuredType.Child);

        private bool EnfantsTousAssures(IPAPolicyEx police) => Enfants(police).All(e => e.InsuredCoverages.Any());

        /// <summary>
        /// Applies only to special quotation. Children without an age pass, and the rest must be
        /// strictly under 18.
        /// </summary>
        private bool AgeEnfantsCotationSpeciale(IPAPolicyEx police) => !police.EstCotationSpeciale || Enfants(police).All(e => Age(e) == null || Age(e) < AgeMajorite);

        /// <summary>
        /// All riders must share one product code; a policy with no riders passes.
        /// </summary>
        private static bool SoinsSanteHorsQuebecRegimeAvenantIdentique(IPAPolicyEx police) =>
            police.Coverages.Where(c => c.CoverageType == CoverageType.CovOption).Select(c => c.ProductCode).Distinct().Count() <= 1;

        #endregion

        #region États

        /// <summary>
        /// Un message de la police (sans lien vers une autre entité) est au nom de la police : le
        /// sommaire du site n'affiche que les entités qu'il connaît, et ses notifications retirent
        /// les messages de la police par le préfixe « Policy_ ».
        /// </summary>
        private ValidationMessage Etat(IPAPolicyEx police, ValidationMessageType type, EntityType entityType = EntityType.Policy, List<object> limites = null) =>
            new ValidationMessage { EntityId = police.PolicyId, EntityType = entityType, Type = type, Limits = limites ?? new List<object>() };

        /// <summary>
        /// Error targeted at the policy itself, with no limits.
        /// </summary>
        private ValidationMessage ObtenirMessageValidationSansLien(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error);

        private ValidationMessage ObtenirMessageInformatifSansLien(IPAPolicyEx police) => Etat(police, ValidationMessageType.Information);

        /// <summary>
        /// Targets the riders (OptionalBenefit) instead of the policy.
        /// </summary>
        private ValidationMessage ObtenirMessageValidationLienVersAvenants(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.OptionalBenefit);

        private ValidationMessage ObtenirMessageInformation(IPAPolicyEx police) => Etat(police, ValidationMessageType.Information);

        /// <summary>
        /// Un avertissement permanent (les critères d'admissibilité des soins de santé) n'arrête pas
        /// le calcul : il est informatif (Warning vaut ici l'erreur de cotation spéciale, qui bloque).
        /// </summary>
        private ValidationMessage ObtenirMessageAvertissement(IPAPolicyEx police) => Etat(police, ValidationMessageType.Information);

        /// <summary>
        /// Warning level with no limits, targeted at the policy.
        /// </summary>
        private ValidationMessage GetPolicyValidatorWarnState(IPAPolicyEx police) => Etat(police, ValidationMessageType.Warning);

        private ValidationMessage GetPolicyValidatorErrorState(IPAPolicyEx police, List<object> limites) => Etat(police, ValidationMessageType.Error, EntityType.Policy, limites);

        private ValidationMessage GetPolicyValidatorWarnStateForOptionalBenefit(IPAPolicyEx police, List<object> limites) => Etat(police, ValidationMessageType.Warning, EntityType.OptionalBenefit, limites);

        /// <summary>
        /// The parameter is the earliest allowed date, six months before today, computed the same
        /// way as the predicate when the message is built.
        /// </summary>
        private ValidationMessage GetPolicyValidatorErrorStateForEffectiveDate(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.Policy, new List<object> { DateTimeIPA.Now.Date.AddMonths(-6) });

        /// <summary>
        /// The parameter is the platform's minimum establishment date, read when the message is
        /// built.
        /// </summary>
        private ValidationMessage GetPolicyValidatorErrorStateForEffectiveDateVU(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.Policy, new List<object> { ConfigurationPlateforme(police).IPADateEtablissementMin });

        private ValidationMessage GetPolicyValidatorStateMinYearlyAmount(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.Policy, new List<object> { Limites(police).MinPrimeAnnuelle });

        private ValidationMessage GetPolicyValidatorStateMinModaleAmount(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.Policy, new List<object> { Limites(police).MinPrimeModale });

        /// <summary>
        /// A standard policy error that also carries the policy name in EntityInfo.
        /// </summary>
        private ValidationMessage GetPolicyValidatorWithEntityInfoErrorState(IPAPolicyEx police)
        {
            var etat = Etat(police, ValidationMessageType.Error);
            etat.EntityInfo = police.Name;
            return etat;
        }

        private ValidationMessage GetMontantMaxErrorState(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.Policy, new List<object> { Limites(police).IPAMaxSommeMntProtections });

        /// <summary>
        /// The parameter is the computed total of the autonomy options, not a limit.
        /// </summary>
        private ValidationMessage ValidationMessageOptionAutonomieMontantTotal(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.Policy, new List<object> { MontantOptionAutonomie(police) });

        private ValidationMessage ObtenirMessageErreurMauvaisMontantEXO(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error);

        /// <summary>
        /// Targets the insureds and carries the maximum surcharge percentage.
        /// </summary>
        private ValidationMessage GetSurprimePermanenteProtectionInvaliditeAdjustorState(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.Insured, new List<object> { Limites(police).IPAPourcentageMaxSurprime });

        private ValidationMessage InvaliditeGrpRegroupementContratState(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.OptionalBenefit);

        private ValidationMessage ObtenirMessageErreurPlacement(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error);

        private ValidationMessage ObtenirMessageErreurPlacementHyperlienVide(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error);

        /// <summary>
        /// The parameter is the platform's maximum number of placements.
        /// </summary>
        private ValidationMessage ObtenirMessageErreurPlacementHyperlienVideMaxPlacement(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.Policy, new List<object> { ConfigurationPlateforme(police).IPAEpargne.IPANbMaxPlacement });

        private ValidationMessage ObtenirMessageInformatifPlacement(IPAPolicyEx police) => Etat(police, ValidationMessageType.Information);

        /// <summary>
        /// The parameter is the minimum amount for index funds.
        /// </summary>
        private ValidationMessage ObtenirMessageInformatifFondIndiciel(IPAPolicyEx police) => Etat(police, ValidationMessageType.Information, EntityType.Policy, new List<object> { ConfigurationPlateforme(police).IPAEpargne.IPAMntMinFondsIndice });

        private ValidationMessage ObtenirMessageErreurStandalone(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.Coverage);

        private ValidationMessage ObtenirMessageErreurValiderMontantTotalMGAgeMineur(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.Coverage, new List<object> { Limites(police).IPAMaxSommeMntProtections });

        private ValidationMessage ObtenirMessageErreurValiderMontantTotalMGAgeAdulte(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.Coverage, new List<object> { Limites(police).IPAMaxSommeMntProtections });

        private ValidationMessage ObtenirMessageLimiteAgeCPP(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.Coverage);

        private ValidationMessage ObtenirValidationMessagePreneursCPP(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.Insured);

        /// <summary>
        /// The parameter is the sum of base coverage amounts that the OAF total may not exceed.
        /// </summary>
        private ValidationMessage ObtenirMessageValidationMontantOAF(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.OptionalBenefit, new List<object> { SommeRentes(police) });

        private ValidationMessage ObtenirMessageValidationRevenuMinMax(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error);

        /// <summary>
        /// The class-profession message and the revenue message both carry the same RenteMaximale
        /// value.
        /// </summary>
        private ValidationMessage ObtenirMessageValidationSommeRenteMaximaleSelonClasseProfession(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.Coverage, new List<object> { RenteMaximale(police) });

        private ValidationMessage ObtenirMessageValidationSommeRenteMaximaleSelonRevenu(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.Coverage, new List<object> { RenteMaximale(police) });

        /// <summary>
        /// The parameter is the 120-day threshold rather than an amount.
        /// </summary>
        private ValidationMessage ObtenirMessageValidationSommeRenteMaximaleSelonRevenuEtAssEmploi(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.Coverage, new List<object> { JoursAssuranceEmploi });

        private ValidationMessage ObtenirMessageValidationSommeRenteMinimale(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.Coverage, new List<object> { Limites(police).MinPremiumAmount });

        private ValidationMessage ObtenirMessageValidationAdmissibiliteAssureSoinsSante(IPAPolicyEx police, InsuredType typeAssure) => Etat(police, ValidationMessageType.Error, EntityType.Insured);

        /// <summary>
        /// The parameter is the age of majority, 18.
        /// </summary>
        private ValidationMessage ObtenirMessageValidationAgeEnfantsCotationSpeciale(IPAPolicyEx police) => Etat(police, ValidationMessageType.Error, EntityType.Insured, new List<object> { AgeMajorite });

        #endregion
    }
}
