/*
 * Reads and edits the optional coverages of a stored policy: which option products the policy's
 * base coverages make available, to which insureds, and the adding, amount changes and deletion of
 * option coverages with their insured links and face-amount transactions. ObtenirGaranties finds
 * the product families of the base coverages and the options offered for them. It then narrows
 * those options per insured, first by the insured's own coverages and then by underwriting class,
 * and BatirCovOption turns the result into one CovOptionsInfo per offered product. The write
 * methods load the policy into a tracked Policies-schema context and change its entity graph. They
 * then mark the policy obsolete, through the policy service except in the synchronous delete. The
 * two product codes in GarantiesAvecChildCov are paired: adding one can create the other, and
 * deleting a fracture option also deletes the matching monthly-rent coverage.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Core.Models.Workflows.CovOptions.Queries;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.BusinessWorkflow.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Insureds.Common;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using CoreCovOptionProduct = FendeVan.Core.Models.ACORD2.CovOptionProduct;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's
using IMethodeCalculAge = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IMethodeCalculAge;
using FendeVan.Core.Workflows.Insureds.Extensions;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    /// <summary>
    /// Holds only injected services, so nothing carries over between calls; each database method
    /// creates its own context and disposes it through a using declaration.
    /// </summary>
    public class Garantie : IGarantie
    {
        /// <summary>
        /// Every method that uses it casts the result to IPAFendeVanDbContext, so for the Policies
        /// schema the factory must return that type or the cast throws.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        /// <summary>
        /// Maps a base coverage product code to its product family, honouring the special-quote
        /// flag.
        /// </summary>
        private readonly IProduitProtection _serviceProduitProtection;

        /// <summary>
        /// Catalogue of option products: options offered per family, per list of base coverages, or
        /// a single product by code.
        /// </summary>
        private readonly IProduitGarantie _serviceProduitGarantie;

        /// <summary>
        /// Used with MajorityAnniversaryMonth to decide which insureds count as under 18.
        /// </summary>
        private readonly IDateTool _dateTool;

        /// <summary>
        /// Supplies the commission and premium adjustment values that CreerGarantie copies into
        /// every new coverage.
        /// </summary>
        private readonly IConfigurationProduit _serviceConfigurationProduit;

        /// <summary>
        /// Called after edits to mark the platform obsolete and to invalidate calculations and
        /// save.
        /// </summary>
        private readonly IPolice _servicePolice;

        /// <summary>
        /// Used only by ModifierGarantie to run the named limit rules on the edited coverage.
        /// </summary>
        private readonly IAdjustmentHelper _adjustmentHelper;

        /// <summary>
        /// Chooses the age method from the policy's first base coverage when options are filtered
        /// by underwriting class.
        /// </summary>
        private readonly IMethodeCalculAge _methodeCalculAge;

        /// <summary>
        /// Stores the dependencies without null checks, so a missing one fails only when a method
        /// that uses it runs.
        /// </summary>
        public Garantie(IFendeVanDbContextFactory dbContextFactory, IProduitProtection serviceProduitProtection, IProduitGarantie serviceProduitGarantie, IDateTool dateTool, IConfigurationProduit serviceConfigurationProduit, IPolice servicePolice, IAdjustmentHelper adjustmentHelper, IMethodeCalculAge methodeCalculAge)
        {
            _dbContextFactory = dbContextFactory;
            _serviceProduitProtection = serviceProduitProtection;
            _serviceProduitGarantie = serviceProduitGarantie;
            _dateTool = dateTool;
            _serviceConfigurationProduit = serviceConfigurationProduit;
            _servicePolice = servicePolice;
            _adjustmentHelper = adjustmentHelper;
            _methodeCalculAge = methodeCalculAge;
        }

        /// <summary>
        /// Writes the requested amount into the first case transaction of one coverage, runs the
        /// limit rules on it and saves, returning the rule messages with the edited coverage.
        /// </summary>
        public async Task<ReponseService<ModifierGarantieReponse>> ModifierGarantie(ModifierGarantieRequete requete)
        {
            // The context is tracked, so the amount change below is picked up by the saves at the
            // end.
            using var contexteBD = (IPAFendeVanDbContext) _dbContextFactory.Get(SchemaName.Policies);

            // obtenir la garantie en cours
            var police = await contexteBD.IPAPolicyEx
                                         .Include(p => p.Coverages.Select(co => co.CaseTransactions))
                                         .Include(p => p.Coverages.Select(co => co.InsuredCoverages))
                                         .FirstOrDefaultAsync(c => c.PolicyId == requete.PoliceId);

            // First throws InvalidOperationException when the policy has no coverage with the
            // requested id.
            var protection = police.Coverages.First(f => f.CoverageId == requete.ProtectionId);

            // Rule names passed to the adjustment helper as notifications; the messages they
            // produce go back to the caller instead of failing the request.
            var notificationRuleSet = new List<string>{ "LimiteGarantie200PourCent", "LimiteGarantie100PourCent", "LimiteGarantieVMI" };
            // A blank or whitespace value stores 0. Any other value is trimmed and parsed with the
            // current culture, allowing thousands separators, a sign, a decimal point and a
            // currency symbol: in an en-US culture "$1,500.00" gives 1500.00. Text that will not
            // parse throws FormatException. Only the first transaction is changed.
            protection.CaseTransactions.First().Amount = string.IsNullOrWhiteSpace(requete.Valeur) ? (decimal?) 0 : decimal.Parse(requete.Valeur.Trim(), NumberStyles.Number | NumberStyles.AllowCurrencySymbol);

            // Runs after the amount is set so the rules judge the new value.
            var adjustmentMessages = await _adjustmentHelper.AdjustEntityAsync(protection, EntityType.Coverage, notificationRuleSet.ToArray());

            // The platform is marked obsolete before calculations are invalidated, so both changes
            // are on the context when the service saves.
            _servicePolice.RendrePlateformeObsolete(police, contexteBD);

            await _servicePolice.InvaliderCalculsEtSauvegarder(police, contexteBD);
            // A second save commits any change still pending on the context after the service
            // call.
            await contexteBD.SaveChangesAsync();

            // The cast assumes the coverage was loaded as IPACoverageEx.
            return new ReponseService<ModifierGarantieReponse> { Donnees = new ModifierGarantieReponse { AdjustmentMessages = adjustmentMessages, Garantie = (IPACoverageEx)protection }, EstSucces = true };
        }

        /// <summary>
        /// Uses the caller's policy as is when its Coverages are loaded, which avoids a second load
        /// when AjouterGarantie already holds the policy; otherwise reads the policy by id without
        /// tracking. Both paths build the same response: offered options plus the per-product view
        /// from BatirCovOption.
        /// </summary>
        public async Task<ReponseService<IObtenirGarantiesReponse>> ObtenirGaranties(ObtenirGarantiesRequete requete)
        {
            // Only Coverages is checked, but the code below also reads Insureds, Participant and
            // InsuredCoverages, so a supplied policy needs those loaded as well, as the query in
            // AjouterGarantie does.
            if (requete.Police?.Coverages is not null)
            {
                var policeDB = requete.Police;

                var garantiesApplicablesAuxFamilles = ObtenirGarantiesApplicablesAuxFamillesSelectionnees(policeDB, requete.EstCotationSpeciale);

                return new ReponseService<IObtenirGarantiesReponse> { Donnees = new ObtenirGarantiesReponse { ApplicableCovOptions = garantiesApplicablesAuxFamilles, CovOptions = BatirCovOption(policeDB, garantiesApplicablesAuxFamilles, requete.EstCotationSpeciale) }, EstSucces = true };
            }

            using var contexteBD = (IPAFendeVanDbContext) _dbContextFactory.Get(SchemaName.Policies);

            // AsNoTracking fits a read-only view; the Include paths cover every navigation that
            // BatirCovOption and its helpers read.
            var policeQuery = contexteBD.IPAPolicyEx
                                        .AsNoTracking()
                                        .Include(p => p.Coverages.Select(co => co.CaseTransactions))
                                        .Include(p => p.Coverages.Select(co => co.InsuredCoverages.Select(ic => ic.Insured.Participant)))
                                        .Include(p => p.Insureds.Select(s => s.Participant))
                                        .Include(p => p.Insureds.Select(s => s.InsuredCoverages))
                                        .Include(p => p.Portfolio);

            // First throws InvalidOperationException when no policy has the requested id.
            var policeDB2 = policeQuery.First(p => p.PolicyId == requete.PoliceId);

            var garantiesApplicablesAuxFamilles2 = ObtenirGarantiesApplicablesAuxFamillesSelectionnees(policeDB2, requete.EstCotationSpeciale);

            return new ReponseService<IObtenirGarantiesReponse> { Donnees = new ObtenirGarantiesReponse { ApplicableCovOptions = garantiesApplicablesAuxFamilles2, CovOptions = BatirCovOption(policeDB2, garantiesApplicablesAuxFamilles2, requete.EstCotationSpeciale) }, EstSucces = true };
        }

        /// <summary>
        /// Lists the insureds the coverage-based dictionary offers this product to, sorted by id.
        /// Each is flagged EstApplicable only if the underwriting-class dictionary also offers the
        /// product, and children under 18 who are not applicable are dropped.
        /// </summary>
        private static List<IPAInsuredMiniInformation> ObtenirAssureesAdmissiblesACetteGarantie(IPAPolicyEx policyEntity, Dictionary<int, List<CoreCovOptionProduct>> garantiesApplicablesAuxAssuresSelonProtections, Dictionary<int, List<CoreCovOptionProduct>> garantiesApplicablesAuxAssuresSelonUnderwritingClass, CovOptionProduct covOptionProductInfo, List<Insured> enfantsSurLaPolice)
        {
            // Keys whose coverage-based option list contains the product code; the query is lazy
            // and is evaluated in the filter below.
            var assuresIdApplicableACetteGarantie = garantiesApplicablesAuxAssuresSelonProtections.Where(w => w.Value.Any(a => a.ProductCode == covOptionProductInfo.ProductCode)).Select(s => s.Key);

            var assuresFiltresPourApplicables = policyEntity.Insureds.Where(w => assuresIdApplicableACetteGarantie.Contains(w.InsuredId)).ToList();

            var assuresTries = from i in assuresFiltresPourApplicables orderby i.InsuredId select i;

            // The underwriting dictionary is built from the keys of the coverage dictionary, or is
            // the same object, so the indexer finds every insured selected here.
            var assuresSurCetteGarantie = assuresTries.Select(insured => new IPAInsuredMiniInformation { InsuredId = insured.InsuredId, FirstName = insured.Participant.FirstName, LastName = insured.Participant.LastName, Initiale = insured.Participant.MiddleName, EstApplicable = garantiesApplicablesAuxAssuresSelonUnderwritingClass[insured.InsuredId].Any(a => a.ProductCode == covOptionProductInfo.ProductCode) }).ToList();

            // Rule.71959 uniquement Client 1 ou Client 2 peuvent avoir une option cov + des enfants  doit ressembler à : Client 1 => valeur non vide si elle est applicable, sinon => vide Client 2 => valeur non vide si elle est applicable sinonv => vide Client 1 Enfants < 18ans => valeur non vide si elle est applicable, sinon => vide Client 2 Enfants < 18ans => valeur non vide si elle est applicable, sinon => vide
            for (var i = assuresSurCetteGarantie.Count - 1; i >= 0; i--)
            {
                // The loop runs from the end so RemoveAt does not shift items not yet visited.
                // Adults stay even when not applicable and show an empty value; children stay only
                // when applicable. Example: [adult 1 not applicable, child 2 applicable, child 3
                // not applicable] becomes [1, 2].
                if (enfantsSurLaPolice.Any(a => a.InsuredId == assuresSurCetteGarantie[i].InsuredId))
                {
                    if (!assuresSurCetteGarantie[i].EstApplicable)
                    {
                        assuresSurCetteGarantie.RemoveAt(i);
                    }
                }
            }

            return assuresSurCetteGarantie;
        }

        /// <summary>
        /// Age is taken at the policy effective date; .Value throws when the date of birth or the
        /// effective date is missing. The result is ordered by InsuredId, matching the order used
        /// for display lists.
        /// </summary>
        private List<Insured> ObtenirEnfantsSurLaPolice(IPAPolicyEx policyEntity)
        {
            return policyEntity.Insureds.Where(w => _dateTool.GetAge(AgeCalculationMethod.MajorityAnniversaryMonth, w.Participant.DateOfBirth.Value, policyEntity.EffectiveDate.Value) < 18).OrderBy(i => i.InsuredId).ToList();
        }

        /// <summary>
        /// Finds the family of each base coverage, removes duplicate families, then collects the
        /// options offered for each family under the policy product and removes duplicates. The
        /// request's special-quote flag wins, and the policy's flag applies when it is null.
        /// Example: two base coverages of the same family give one family and so one catalogue
        /// lookup.
        /// </summary>
        public List<CovOptionProduct> ObtenirGarantiesApplicablesAuxFamillesSelectionnees(IPAPolicyEx policyEntity, bool? estCotationSpeciale)
        {
            var codesProduitProtection = policyEntity.Coverages.Where(x => x.CoverageType == CoverageType.Coverage).Select(x => x.ProductCode).ToList();

            var famillesDeProtectionSelectionnees = codesProduitProtection.Select(x => _serviceProduitProtection.ObtenirFamille(x, estCotationSpeciale ?? policyEntity.EstCotationSpeciale).Donnees).Distinct().ToList();

            // The result selector returns the option itself, so SelectMany only flattens the
            // per-family lists.
            var garantiesApplicablesAuxFamilles =
                famillesDeProtectionSelectionnees.SelectMany(x => _serviceProduitGarantie.ObtenirGarantiesOffertesPourFamille(policyEntity.PolicyProductCode, x, estCotationSpeciale ?? policyEntity.EstCotationSpeciale).Donnees, (x, z) => z)
                                                 .Distinct()
                                                 .ToList();

            return garantiesApplicablesAuxFamilles;
        }

        /// <summary>
        /// Builds one client row per coverage, describing the insured from the coverage's first
        /// insured coverage.
        /// </summary>
        private static List<InsuredCovOption> ObtenirLignesClient(List<Coverage> protections)
        {
            // An empty list comes back for a null or empty input, or when none of the coverages
            // has an insured coverage.
            if (protections is null || !protections.Any() || !protections.Any(c => c.InsuredCoverages.Any()))
            {
                return new List<InsuredCovOption>();
            }

            // The identifier is the enum's numeric value as text. The amount comes from the first
            // transaction, or is null without one. Rating fields are read through a cast to
            // IPAInsuredCoverageEx.
            return protections.Select(s => new InsuredCovOption { CoverageId = s.CoverageId, CovOptionUniqueIdentifier = ((int)s.ProductCode).ToString(), ProductCode = s.ProductCode, InsuredId = ((IPAInsuredCoverageEx)s.InsuredCoverages.First()).InsuredId, Amount = s.CaseTransactions.Any() ? s.CaseTransactions.First().Amount : null, PermTableRating = ((IPAInsuredCoverageEx)s.InsuredCoverages.First()).IPA_PermTableRating, UWClass = ((IPAInsuredCoverageEx)s.InsuredCoverages.First()).IPA_UWClass, InsuredHasRating = ((IPAInsuredCoverageEx)s.InsuredCoverages.First()).IPA_InsuredHasRating, TempFlatExtra = ((IPAInsuredCoverageEx)s.InsuredCoverages.First()).IPA_TempFlatExtra, TempFlatExtraDuration = ((IPAInsuredCoverageEx)s.InsuredCoverages.First()).IPA_TempFlatExtraDuration }).ToList();
        }

        /// <summary>
        /// Builds one CovOptionsInfo for every offered option product, including products the
        /// policy does not hold yet; these show no client rows. Each entry also carries the
        /// insureds it can apply to, the amount mode and list, and any children and co-benefits.
        /// </summary>
        private List<CovOptionsInfo> BatirCovOption(IPAPolicyEx policyEntity, List<CovOptionProduct> garantiesApplicablesAuxFamilles, bool? estCotationSpeciale)
        {
            var result = new List<CovOptionsInfo>();

            // Only CovOption coverages are rows here; ChildCovOption coverages are attached later
            // by GererAssuranceEnfant.
            var garanties = policyEntity.Coverages.Where(c => c.CoverageType == CoverageType.CovOption).ToList();

            var garantiesApplicablesAuxAssuresSelonProtections = ObtenirGarantiesApplicablesAuxAssuresSelonProtections(policyEntity, garantiesApplicablesAuxFamilles, estCotationSpeciale);
            // The underwriting filter is passed the policy's own special-quote flag, not the
            // request's, so a request override affects only the coverage-based step.
            var garantiesApplicablesAuxAssuresSelonUnderwritingClass = ObtenirGarantiesApplicablesAuxAssuresSelonUnderwritingClass(policyEntity, garantiesApplicablesAuxAssuresSelonProtections, policyEntity.EstCotationSpeciale);

            var enfantsSurLaPolice = ObtenirEnfantsSurLaPolice(policyEntity);

            foreach (var covOptionProductInfo in garantiesApplicablesAuxFamilles)
            {
                // A lazy query; it runs once when ObtenirLignesClient receives it as a list.
                var garantiesDeCeProduit = garanties.Where(c => c.ProductCode == covOptionProductInfo.ProductCode);

                // For every policy product code other than 1037400004, only coverages with a
                // parent become client rows; for that code the root coverage is listed too.
                if (policyEntity.PolicyProductCode != "1037400004")
                {
                    garantiesDeCeProduit = garantiesDeCeProduit.Where(c => c.ParentCoverageId != null);
                }

                // The root is the coverage of this product without a parent; it is null while the
                // policy holds none, which leaves CoverageId and ParentCoverageId null.
                var rootCovOption = garanties.FirstOrDefault(c => c.ProductCode == covOptionProductInfo.ProductCode && c.ParentCoverageId == null);

                var assuresSurCetteGarantie = ObtenirAssureesAdmissiblesACetteGarantie(policyEntity, garantiesApplicablesAuxAssuresSelonProtections, garantiesApplicablesAuxAssuresSelonUnderwritingClass, covOptionProductInfo, enfantsSurLaPolice);

                // Applicable when at least one insured is offered the product through their
                // coverages and at least one listed insured also passes the underwriting-class
                // filter.
                var estApplicable = garantiesApplicablesAuxAssuresSelonProtections.Any(a => a.Value.Any(a2 => a2.ProductCode == covOptionProductInfo.ProductCode)) && assuresSurCetteGarantie.Any(a => a.EstApplicable);

                var lignesClient = ObtenirLignesClient(garantiesDeCeProduit.ToList());

                // Obtenir le type de police (famille) selon le produit de la police
                PolicyProductType? famille = null;
                // Only for this policy product is a family found, taken from the first base
                // coverage, so the amount list can be chosen per family; other products pass null
                // and get the default list.
                if (policyEntity.PolicyProductCode == "1037400004")
                {
                    famille = _serviceProduitProtection.ObtenirFamille(policyEntity.Coverages.First(x => x.CoverageType == CoverageType.Coverage).ProductCode, policyEntity.EstCotationSpeciale).Donnees;
                }

                // TypeCovOption parses the tc attribute of the extension's protection level; a
                // different extension type makes the cast throw, and non-numeric text makes
                // int.Parse throw. The amount mode is NonApplicable for policy product 1037400005.
                var covOptions = new CovOptionsInfo
                {
                    Sequence = covOptionProductInfo.Sequence,
                    CovOptionUniqueIdentifier = ((int)covOptionProductInfo.ProductCode).ToString(),
                    ProductCode = covOptionProductInfo.ProductCode,
                    IsApplicable = estApplicable,
                    CoverageId = rootCovOption?.CoverageId,
                    ParentCoverageId = rootCovOption?.ParentCoverageId,
                    Insureds = assuresSurCetteGarantie,
                    TypeCovOption = (CoverageType)int.Parse(((IPAGarantieComp)covOptionProductInfo.OLifEExtension.IPAGarantieComp).IPANiveauProtection.Attributes.tc),
                    TypeMontantGarantie = policyEntity.PolicyProductCode != "1037400005" ? ObtenirTypeMontantGarantie(covOptionProductInfo) : TypeDetail.NonApplicable,
                    MontantsApplicables = ObtenirMontantsApplicables(covOptionProductInfo, famille),
                    AllChildInsuredsOnPolicy = enfantsSurLaPolice.Select(insured => new IPAInsuredMiniInformation { InsuredId = insured.InsuredId, FirstName = insured.Participant.FirstName, LastName = insured.Participant.LastName, Initiale = insured.Participant.MiddleName, }).ToList(),
                    PlanName = covOptionProductInfo.PlanName
                };

                // Runs before the rows are attached below and changes them in place, adding a
                // nested child view to each row.
                GererAssuranceEnfant(policyEntity, covOptionProductInfo, rootCovOption, estApplicable, enfantsSurLaPolice, lignesClient, covOptions);

                AssignerCoBenefits(garanties, covOptionProductInfo, covOptions);

                covOptions.InsuredCovOptions = lignesClient;

                result.Add(covOptions);
            }

            return result;
        }

        /// <summary>
        /// For an applicable MonBonusCreditFracture entry, gives every client row a nested
        /// CovOptionsInfo. The nested view lists all children on the policy and the child option
        /// coverages whose parent is that row's coverage.
        /// </summary>
        private static void GererAssuranceEnfant(IPAPolicyEx policyEntity, CovOptionProduct covOptionProductInfo, Coverage rootCovOption, bool estApplicable, List<Insured> enfantsSurLaPolice, List<InsuredCovOption> lignesClient, CovOptionsInfo covOptions)
        {
            if (covOptions.ProductCode == CoverageProductCode.MonBonusCreditFracture && estApplicable)
            {
                var garantiesEnfant = policyEntity.Coverages.Where(c => c.CoverageType == CoverageType.ChildCovOption).ToList();

                // All children under 18 are listed, whether or not they already hold the option.
                var assuresSurCetteGarantie = (from w in enfantsSurLaPolice.OrderBy(i => i.InsuredId) select new IPAInsuredMiniInformation { InsuredId = w.InsuredId, FirstName = w.Participant.FirstName, LastName = w.Participant.LastName, Initiale = w.Participant.MiddleName }).ToList();

                foreach (var insuredCovOptionItem in lignesClient)
                {
                    var garantieEnfant = garantiesEnfant.Where(c => c.ParentCoverageId == insuredCovOptionItem.CoverageId).ToList();

                    // The child's insured is the first Secondary insured coverage; First throws if
                    // a child coverage has none.
                    var lignesEnfants = garantieEnfant.Select(coverage => new InsuredCovOption { CoverageId = coverage.CoverageId, CovOptionUniqueIdentifier = ((int)coverage.ProductCode).ToString(), ProductCode = coverage.ProductCode, InsuredId = coverage.InsuredCoverages.First(ic => ic.InsuredType == InsuredType.Secondary).InsuredId }).ToList();

                    // The nested view always uses PDSF with no amount list, whatever the parent
                    // product's amount settings.
                    insuredCovOptionItem.ChildsCovOptions = new CovOptionsInfo
                    {
                        CovOptionUniqueIdentifier = ((int)covOptionProductInfo.ProductCode).ToString(),
                        ProductCode = covOptionProductInfo.ProductCode,
                        IsApplicable = estApplicable,
                        CoverageId = rootCovOption?.CoverageId,
                        ParentCoverageId = rootCovOption?.ParentCoverageId,
                        Insureds = assuresSurCetteGarantie,
                        InsuredCovOptions = lignesEnfants,
                        TypeMontantGarantie = TypeDetail.PDSF,
                        MontantsApplicables = null,
                    };
                }
            }
        }

        /// <summary>
        /// Narrows each insured's option list to products with no underwriting classes, or with at
        /// least one class that matches the insured's details and amount under the age method of
        /// the first base coverage.
        /// </summary>
        private Dictionary<int, List<CoreCovOptionProduct>> ObtenirGarantiesApplicablesAuxAssuresSelonUnderwritingClass(IPAPolicyEx police, Dictionary<int, List<CoreCovOptionProduct>> garantiesApplicablesAuxProtections, bool? estCotationSpeciale)
        {
            Dictionary<int, List<CoreCovOptionProduct>> dicoGarantiesApplicablesAuxAssuresSelonUnderwritingClass;
            // On a special quote, or when there are no insureds, the input dictionary itself is
            // returned, so both dictionaries are then the same object.
            if ((estCotationSpeciale ?? police.EstCotationSpeciale) || !garantiesApplicablesAuxProtections.Any())
            {
                dicoGarantiesApplicablesAuxAssuresSelonUnderwritingClass = garantiesApplicablesAuxProtections;
            }
            else
            {
                // A non-empty dictionary implies a base coverage exists, because entries come only
                // from insureds with a base coverage or from payers added when one exists, so
                // First finds one here.
                var ageCalculationMethod = _methodeCalculAge.ObtenirMethode((IPACoverageEx) police.Coverages.First(x => x.CoverageType == CoverageType.Coverage));

                var dicoGaranties = new Dictionary<int, List<CoreCovOptionProduct>>();

                foreach (var assure in garantiesApplicablesAuxProtections.Keys)
                {
                    // The key came from this policy's insureds, so the lookup finds a match.
                    var assureBD = police.Insureds.First(f => f.InsuredId == assure);

                    // produit offert par l'assureur non disponible pour la tranche d'age de cet assuré
                    var garantiesAFiltrAvecUnderwritingClass = garantiesApplicablesAuxProtections[assure].Where(coverageProduct => !coverageProduct.UnderwritingClassProductList.Any() || coverageProduct.UnderwritingClassProductList.AsQueryable().FilterByInsuredInformationAndAmount(assureBD, ageCalculationMethod).Any()).ToList();

                    // Keys are kept one for one, so lookups by any key of the input dictionary
                    // also work on the result.
                    dicoGaranties.Add(assure, garantiesAFiltrAvecUnderwritingClass);
                }

                dicoGarantiesApplicablesAuxAssuresSelonUnderwritingClass = dicoGaranties;
            }

            return dicoGarantiesApplicablesAuxAssuresSelonUnderwritingClass;
        }

        /// <summary>
        /// Maps each insured who holds a base coverage to the option products offered for their own
        /// coverages, or to every family option on a special quote. Payers without a base coverage
        /// may also get an entry from ObtenirGarantiesPourPreneur.
        /// </summary>
        private Dictionary<int, List<CoreCovOptionProduct>> ObtenirGarantiesApplicablesAuxAssuresSelonProtections(IPAPolicyEx policyEntity, IEnumerable<CoreCovOptionProduct> garantiesApplicablesAuxFamilles, bool? estCotationSpeciale)
        {
            var retour = new Dictionary<int, List<CoreCovOptionProduct>>();

            // Only insureds linked to at least one base coverage get a key; other insureds are
            // absent from both dictionaries.
            var assures = policyEntity.Insureds.Where(i => i.InsuredCoverages.Any(ic => ic.Coverage.CoverageType == CoverageType.Coverage)).ToList();

            // Payers are added first and only when they are not in the list above, so the Add
            // calls below cannot meet a duplicate key.
            ObtenirGarantiesPourPreneur(policyEntity, garantiesApplicablesAuxFamilles, retour, assures);

            foreach (var assure in assures)
            {
                // ?? binds tighter than ?:, so this reads (request flag ?? policy flag) ? all
                // family options : options for this insured's own coverages.
                var garantiesApplicablesPourAssure = estCotationSpeciale ?? policyEntity.EstCotationSpeciale ? garantiesApplicablesAuxFamilles.ToList() : ObtenirGarantiesApplicablesPourProtectionsDeAssure(policyEntity, assure);

                retour.Add(assure.InsuredId, garantiesApplicablesPourAssure);
            }

            return retour;
        }

        /// <summary>
        /// When the offered options include either RenteJumelierMax product and the policy has a
        /// base coverage, every insured whose participant is flagged IPA_EstPreneur and holds no
        /// base coverage gets a one-item list with that product.
        /// </summary>
        private static void ObtenirGarantiesPourPreneur(IPAPolicyEx policyEntity, IEnumerable<CoreCovOptionProduct> garantiesApplicablesAuxFamilles, Dictionary<int, List<CoreCovOptionProduct>> retour, List<Insured> assures)
        {
            var isIPR = garantiesApplicablesAuxFamilles.Any(a => (int)a.ProductCode == (int)CoverageProductCode.RenteJumelierMax1037419005) || garantiesApplicablesAuxFamilles.Any(a => (int)a.ProductCode == (int)CoverageProductCode.RenteJumelierMax1037429012);

            if (isIPR && policyEntity.Coverages.Any(x => x.CoverageType == CoverageType.Coverage))
            {
                // The cast assumes every participant is an IPAParticipantEx.
                var preneurs = policyEntity.Insureds.Where(p => ((IPAParticipantEx)p.Participant).IPA_EstPreneur);

                foreach (var preneur in preneurs.Where(x => assures.All(i => i.InsuredId != x.InsuredId)))
                {
                    // When both codes are offered, whichever comes first in the offered list is
                    // used.
                    var garantieIPR = garantiesApplicablesAuxFamilles.FirstOrDefault(f => (int)f.ProductCode == (int)CoverageProductCode.RenteJumelierMax1037429012 || (int)f.ProductCode == (int)CoverageProductCode.RenteJumelierMax1037419005);

                    if (garantieIPR is not null)
                    {
                        retour.Add(preneur.InsuredId, new List<CoreCovOptionProduct> { garantieIPR });
                    }
                }
            }
        }

        /// <summary>
        /// Asks the catalogue for the options offered under the policy product for the base
        /// coverages this insured holds, with duplicates removed.
        /// </summary>
        public List<CoreCovOptionProduct> ObtenirGarantiesApplicablesPourProtectionsDeAssure(IPAPolicyEx policyEntity, Insured insuredEntity)
        {
            // Uses the coverages' own InsuredCoverages, so an insured with no base coverage gives
            // an empty code list.
            var productCodesAuxProtectionsDeCeClient = policyEntity.Coverages.Where(w => w.CoverageType == CoverageType.Coverage && w.InsuredCoverages.Any(a => a.InsuredId == insuredEntity.InsuredId)).Select(s => s.ProductCode).ToList();

            var dicoGaranties = new List<CoreCovOptionProduct>();

            dicoGaranties.AddRange(_serviceProduitGarantie.ObtenirGarantiesOffertesPourProtections(policyEntity.PolicyProductCode, productCodesAuxProtectionsDeCeClient, policyEntity.EstCotationSpeciale)
                                                          .Donnees.Distinct()
                                                          .ToList()
            );

            return dicoGaranties;
        }

        /// <summary>
        /// Fills CoBenefits only when the product extension defines them; otherwise the property is
        /// left as it is.
        /// </summary>
        private static void AssignerCoBenefits(List<Coverage> garanties, CoreCovOptionProduct covOptionProduct, CovOptionsInfo covOptions)
        {
            if (covOptionProduct.OLifEExtension?.CoBenefits != null)
            {
                // Each co-benefit is linked to the first coverage on the policy with its product
                // code, or to null. If CoBenefits is not an IEnumerable of CoreCovOptionProduct,
                // the result is an empty sequence.
                covOptions.CoBenefits = (covOptionProduct.OLifEExtension.CoBenefits as IEnumerable<CoreCovOptionProduct>)?.Select(x => new CoBenefitInfo { UniqueIdentifier = ((int)x.ProductCode).ToString(), ProductCode = x.ProductCode, CoverageId = garanties.FirstOrDefault(c => c.ProductCode == x.ProductCode)?.CoverageId }).ToList() ?? Enumerable.Empty<CoBenefitInfo>();
            }
        }

        /// <summary>
        /// Deletes one coverage and its subtree; with Cascade it also deletes the parent when this
        /// was its last child. It reports whether the coverage was a root and whether a parent was
        /// removed.
        /// </summary>
        public async Task<ReponseService<SupprimerGarantieReponse>> SupprimerGarantieAsync(SupprimerGarantieRequete requete)
        {
            using var contexteBD = (IPAFendeVanDbContext) _dbContextFactory.Get(SchemaName.Policies);

            // Tracked, because the entities found here are removed from this same context.
            var policeQuery = contexteBD.IPAPolicyEx
                                        .Include(p => p.Coverages.Select(co => co.CaseTransactions))
                                        .Include(p => p.Coverages.Select(co => co.InsuredCoverages));

            // obtenir la garantie en cours
            var police = await policeQuery.FirstOrDefaultAsync(c => c.PolicyId == requete.PoliceId);

            // A missing coverage is tolerated here and the request ends as a success with empty
            // data.
            var protection = police.Coverages.FirstOrDefault(f => f.CoverageId == requete.ProtectionId);

            // Dans le cas où il y aurait un plantage IHM multi-onglet. Garde fou afin de cacher le plantage coté service
            if (protection is null)
            {
                return new ReponseService<SupprimerGarantieReponse>
                {
                    Donnees = new SupprimerGarantieReponse(),
                    EstSucces = true
                };
            }

            // Captured before deletion, while the parent id can still be read.
            var estRoot = protection.ParentCoverageId is null;
            var rootAEteSupprime = false;

            if (requete.Cascade)
            {
                // Runs before the subtree deletion, while protection and its parent are still
                // linked.
                rootAEteSupprime = SupprimerRoot(contexteBD, police, protection);
            }

            SupprimerSousGarantie(contexteBD, police, protection);

            _servicePolice.RendrePlateformeObsolete(police, contexteBD);

            // This path does not call SaveChangesAsync itself, unlike ModifierGarantie.
            await _servicePolice.InvaliderCalculsEtSauvegarder(police, contexteBD);

            return new ReponseService<SupprimerGarantieReponse>
            {
                Donnees = new SupprimerGarantieReponse
                {
                    RootAEteSupprime = rootAEteSupprime,
                    GarantieEstRoot = estRoot
                },
                EstSucces = true
            };
        }

        /// <summary>
        /// Synchronous version of the delete. It flags obsolescence directly and saves with
        /// SaveChanges instead of calling the policy service.
        /// </summary>
        public ReponseService<SupprimerGarantieReponse> SupprimerGarantie(SupprimerGarantieRequete requete)
        {
            using var contexteBD = (IPAFendeVanDbContext) _dbContextFactory.Get(SchemaName.Policies);

            var policeQuery = contexteBD.IPAPolicyEx
                                        .Include(p => p.Coverages.Select(co => co.CaseTransactions))
                                        .Include(p => p.Coverages.Select(co => co.InsuredCoverages));

            // obtenir la garantie en cours
            var police = policeQuery.FirstOrDefault(c => c.PolicyId == requete.PoliceId);

            // A missing coverage returns an empty success only for RenteMensuelleCreditMBCr; for
            // other codes First below throws InvalidOperationException.
            if (requete.CoverageProductCode == CoverageProductCode.RenteMensuelleCreditMBCr && !police.Coverages.Any(f => f.CoverageId == requete.ProtectionId))
            {
                return new ReponseService<SupprimerGarantieReponse>
                {
                    Donnees = new SupprimerGarantieReponse(),
                    EstSucces = true
                };
            }

            var protection = police.Coverages.First(f => f.CoverageId == requete.ProtectionId);

            var estRoot = protection.ParentCoverageId is null;
            var rootAEteSupprime = false;

            if (requete.Cascade)
            {
                rootAEteSupprime = SupprimerRoot(contexteBD, police, protection);
            }

            SupprimerSousGarantie(contexteBD, police, protection);

            // Both flags are set here because this path does not go through
            // RendrePlateformeObsolete or InvaliderCalculsEtSauvegarder.
            police.EstPlateformeObsolete = true;

            police.EstObsolete = true;
            // Needs an ASP.NET request: outside one HttpContext.Current is null and this line
            // throws NullReferenceException.
            HttpContext.Current.Items["EstObsolete"] = true;
            contexteBD.SaveChanges();

            return new ReponseService<SupprimerGarantieReponse>
            {
                Donnees = new SupprimerGarantieReponse
                {
                    RootAEteSupprime = rootAEteSupprime,
                    GarantieEstRoot = estRoot
                },
                EstSucces = true
            };
        }

        /// <summary>
        /// Marks a coverage for removal together with its child coverages, insured links and case
        /// transactions, going deepest first. Deleting a fracture option also deletes the matching
        /// monthly-rent coverage, either the root or the one for the same insured.
        /// </summary>
        private void SupprimerSousGarantie(IPAFendeVanDbContext contexteBD, IPAPolicyEx police, Coverage protection)
        {
            // En cas de suppression dans un cas MBCr, on supprimer selon les cas
            if (protection.ProductCode == CoverageProductCode.MonBonusCreditFracture && police.Coverages.Any(a => a.ProductCode == CoverageProductCode.RenteMensuelleCreditMBCr))
            {
                // A child fracture coverage removes the monthly-rent child of the same insured; a
                // root fracture coverage removes the monthly-rent root.
                if (protection.ParentCoverageId != null)
                {
                    // In this branch the coverage has a parent, so the insured is read from its
                    // own first insured coverage.
                    var insuredId = protection.ParentCoverageId is null ? protection.ChildCoverages.First().InsuredCoverages.First().InsuredId : protection.InsuredCoverages.First().InsuredId;

                    var parentRente = police.Coverages.FirstOrDefault(a => a.ParentCoverageId != null && a.ProductCode == CoverageProductCode.RenteMensuelleCreditMBCr && a.InsuredCoverages.First().InsuredId == insuredId);

                    if (parentRente is not null)
                    {
                        SupprimerSousGarantie(contexteBD, police, parentRente);
                    }
                }
                else
                {
                    // First throws InvalidOperationException if no monthly-rent root exists while
                    // a monthly-rent child does.
                    SupprimerSousGarantie(contexteBD, police, police.Coverages.First(a => a.ParentCoverageId == null && a.ProductCode == CoverageProductCode.RenteMensuelleCreditMBCr));
                }
            }

            // Avec la correction de la suppression d'une couverture parent, ce cas d'usage ne pourrait jamais être rempli(voir fonction sur la cascade). Dépendant d'une décision d'affaire, il pourrait quand même ce produire un cas où celui-ci pourrait survenir dans une autre branche, on garde le morceau de code.
            var childCoverages = police.Coverages.Where(w => w.ParentCoverageId == protection.CoverageId).ToList();

            // Children are removed before their parent, so the coverage below is never deleted
            // while a child still points to it.
            if (childCoverages.Any())
            {
                foreach (var couverture in childCoverages)
                {
                    SupprimerSousGarantie(contexteBD, police, couverture);
                }
            }

            // Suppression des insuredscoverages
            var insuredCoveragesDbSet = protection.InsuredCoverages.ToList();

            // The loop walks a copy, so removing entities from the context cannot disturb the
            // enumeration of the coverage's own collection.
            foreach (var itemToRemove in insuredCoveragesDbSet)
            {
                contexteBD.InsuredCoverages.Remove(itemToRemove);
            }

            // Suppression des transactions
            var caseTransactionsDbSet = protection.CaseTransactions.ToList();

            foreach (var itemToRemove in caseTransactionsDbSet)
            {
                contexteBD.CaseTransactions.Remove(itemToRemove);
            }

            // The coverage goes last, after its links and transactions are marked for removal.
            contexteBD.Coverages.Remove(protection);
        }

        /// <summary>
        /// When protection has a parent and is that parent's only child, marks the parent and the
        /// parent's first transaction for removal and returns true. Example: parent P with child A
        /// alone returns true; with children A and B, deleting A returns false.
        /// </summary>
        private static bool SupprimerRoot(IPAFendeVanDbContext contexteBD, IPAPolicyEx police, Coverage protection)
        {
            if (protection.ParentCoverageId is not null && police.Coverages.Count(c => c.ParentCoverageId == protection.ParentCoverageId) == 1)
            {
                // Si la garantie root est MBCr fracture, il faut qu'on supprime le root aussi
                if (protection.ProductCode == CoverageProductCode.MonBonusCreditFracture && police.Coverages.Any(a => a.ProductCode == CoverageProductCode.RenteMensuelleCreditMBCr))
                {
                    // The monthly-rent root goes too when the last fracture child goes. First
                    // throws if a monthly-rent coverage exists only as a child.
                    contexteBD.Coverages.Remove(police.Coverages.First(a => a.ProductCode == CoverageProductCode.RenteMensuelleCreditMBCr && a.ParentCoverageId == null));
                }

                // Only the first transaction of the parent is removed here.
                if (protection.ParentCoverage.CaseTransactions.Any())
                {
                    contexteBD.CaseTransactions.Remove(protection.ParentCoverage.CaseTransactions.First());
                }

                contexteBD.Coverages.Remove(protection.ParentCoverage);

                return true;
            }

            return false;
        }

        public TypeDetail ObtenirTypeMontantGarantie(CoreCovOptionProduct covOptionProduct)
        {
            // PDSF is the result when the product is null, or when its first underwriting class
            // has no minimum amount.
            var typeMontantGarantie = TypeDetail.PDSF;

            // A product without underwriting classes keeps the default type; a product with
            // classes and a minimum amount gets a fixed
            // list when amounts are offered, or free entry otherwise.
            if (covOptionProduct is not null && covOptionProduct.UnderwritingClassProductList.FirstOrDefault()?.MinIssueAmt is not null)
            {
                // The type test uses exact equality with GetType, so a subclass of
                // IPACovOptionOLifEExtension does not count as having offered amounts.
                if (covOptionProduct.OLifEExtension != null && typeof(IPACovOptionOLifEExtension) == covOptionProduct.OLifEExtension.GetType() && ((IPACovOptionOLifEExtension)covOptionProduct.OLifEExtension).IPAGarantieComp.IPAMontantsOfferts != null && ((IPACovOptionOLifEExtension)covOptionProduct.OLifEExtension).IPAGarantieComp.IPAMontantsOfferts.Any())
                {
                    typeMontantGarantie = TypeDetail.SelectionnableApresCalculDefinitif;
                }
                else
                {
                    typeMontantGarantie = TypeDetail.SaisieMontant;
                }
            }

            return typeMontantGarantie;
        }

        /// <summary>
        /// Returns the offered amounts only under the same conditions that give
        /// SelectionnableApresCalculDefinitif in ObtenirTypeMontantGarantie; otherwise the list is
        /// empty.
        /// </summary>
        public List<int> ObtenirMontantsApplicables(CoreCovOptionProduct covOptionProduct, PolicyProductType? famille = null)
        {
            var montantsApplicables = new List<int>();

            if (covOptionProduct is not null && covOptionProduct.UnderwritingClassProductList.FirstOrDefault()?.MinIssueAmt is not null)
            {
                if (covOptionProduct.OLifEExtension != null && typeof(IPACovOptionOLifEExtension) == covOptionProduct.OLifEExtension.GetType() && ((IPACovOptionOLifEExtension)covOptionProduct.OLifEExtension).IPAGarantieComp.IPAMontantsOfferts != null && ((IPACovOptionOLifEExtension)covOptionProduct.OLifEExtension).IPAGarantieComp.IPAMontantsOfferts.Any())
                {
                    var montantOffert = ((IPACovOptionOLifEExtension)covOptionProduct.OLifEExtension).IPAGarantieComp.IPAMontantsOfferts;

                    // The list for the given family wins; without one, the list with no family
                    // applies. With famille null the first lookup already matches that default
                    // list. First throws when neither exists.
                    var montantsDef = montantOffert.FirstOrDefault(x => x.Attributes.PolicyProductTypeCode == famille) ?? montantOffert.First(x => x.Attributes.PolicyProductTypeCode == null);

                    var montantsApplicablesOlife = montantsDef.IPAListeMontants;

                    // Each amount is the Montant attribute of an entry, kept in list order.
                    montantsApplicables.AddRange(montantsApplicablesOlife.Select(x => x.Attributes.Montant));
                }
            }

            return montantsApplicables;
        }

        /// <summary>
        /// Adds an option coverage under the chosen root for one client when ClientId is positive,
        /// or else creates a new root. It then marks the policy obsolete and returns the new
        /// coverage id and face amount.
        /// </summary>
        public async Task<ReponseService<AjouterGarantieReponse>> AjouterGarantie(AjouterGarantieRequete requete)
        {
            using var contexteBD = (IPAFendeVanDbContext) _dbContextFactory.Get(SchemaName.Policies);

            var policeQuery = contexteBD.IPAPolicyEx
                                        .Include(p => p.Coverages.Select(co => co.CaseTransactions))
                                        .Include(p => p.Coverages.Select(co => co.InsuredCoverages.Select(ic => ic.Insured.Participant)))
                                        .Include(p => p.Insureds.Select(s => s.Participant))
                                        .Include(p => p.Insureds.Select(s => s.InsuredCoverages))
                                        .Include(p => p.Portfolio);

            // obtenir la police en cours
            var police = await policeQuery.FirstOrDefaultAsync(c => c.PolicyId == requete.PoliceId);

            // int.Parse throws on non-numeric text; a numeric value is cast to the enum even if no
            // named member matches.
            var productCode = (CoverageProductCode)int.Parse(requete.ProductCode);

            // Passes the already tracked policy so ObtenirGaranties builds its view without a
            // second load; only the root path uses the result.
            var garantiesAdmissibles = await ObtenirGaranties(new ObtenirGarantiesRequete { PoliceId = police.PolicyId, Police = police });

            // On the client path the root comes from RootGarantieId and the fracture pairing is
            // enabled; on the root path the applicable insureds come from the view computed above.
            var nouvelleCouverture = requete.ClientId > 0 ? AjouterGarantieAvecAssure(requete.ClientId, police.Coverages.FirstOrDefault(f => f.CoverageId == requete.RootGarantieId), contexteBD, police, productCode, true, requete.SurprimePerm) : AjouterGarantieRoot(contexteBD, police, productCode, garantiesAdmissibles.Donnees.CovOptions, requete.SurprimePerm);

            _servicePolice.RendrePlateformeObsolete(police, contexteBD);
            await _servicePolice.InvaliderCalculsEtSauvegarder(police, contexteBD);

            // The value is the first transaction's amount, or null when the new coverage has none.
            return new ReponseService<AjouterGarantieReponse>() { Donnees = new AjouterGarantieReponse() { GarantieId = nouvelleCouverture.CoverageId, Valeur = nouvelleCouverture.CaseTransactions.Any() ? nouvelleCouverture.CaseTransactions.First().Amount : (decimal?)null }, EstSucces = true };
        }

        /// <summary>
        /// Creates a root option coverage. When exactly one insured is applicable, it also adds
        /// that insured's coverage under the root; otherwise the root has no insured row. It can
        /// also create a fracture partner and clone child coverages from a parent option.
        /// </summary>
        private Coverage AjouterGarantieRoot(IPAFendeVanDbContext contexteBD, IPAPolicyEx police, CoverageProductCode productCode, List<CovOptionsInfo> covOptionInfo, int? surprimePerm)
        {
            // création de la garantie
            var nouvelleCouverture = CreerGarantie(police, productCode, CoverageType.CovOption, null);

            // création de l'insured coverage
            var infosGarantieCovOption = covOptionInfo.FirstOrDefault(f => f.ProductCode == productCode);

            // The view must contain this product; FirstOrDefault returning null makes this line
            // throw.
            var insuredsOnCoverage = infosGarantieCovOption.Insureds.Where(w => w.EstApplicable).ToList();

            // Example: one applicable insured gives true, so root plus one insured coverage; two
            // give false, so the root alone.
            var estRootUnique = insuredsOnCoverage.Count == 1;

            // variable qui permet de créer les produits dont les composants propres aux preneur ne seront pas présents
            if (productCode == CoverageProductCode.RenteMensuelleCreditMBCr && police.Coverages.Any(c => c.ProductCode == CoverageProductCode.MonBonusCreditFracture))
            {
                // When a fracture option already exists, a new monthly-rent root gets no insured
                // row.
                estRootUnique = false;
            }

            if (insuredsOnCoverage.Any())
            {
                // Runs first and creates a fracture root only when the policy has none.
                AjouterGarantieEnfant(insuredsOnCoverage.First().InsuredId, contexteBD, police, productCode, estRootUnique);

                if (estRootUnique)
                {
                    AjouterGarantieAvecAssure(insuredsOnCoverage.First().InsuredId, nouvelleCouverture, contexteBD, police, productCode, false, surprimePerm);
                }
            }

            // The root is added after the children that reference it; Entity Framework orders the
            // inserts by relationship at save time.
            contexteBD.Coverages.Add(nouvelleCouverture);

            // cloner les garanties optionnelles qui doivent l'être sur chaque assuré associé au parent, comme la maladie grave
            CovOptionProduct garantieParent = _serviceProduitGarantie.ObtenirGarantie(police.PolicyProductCode, productCode, police.EstCotationSpeciale).Donnees.OLifEExtension.GarantieParent;

            // When the product names a parent option and the policy has a root of that type, that
            // root's child coverages are copied under the new root.
            if (garantieParent is not null)
            {
                var rootGarantieDuType = police.Coverages.FirstOrDefault(x => x.ProductCode == garantieParent.ProductCode && x.ParentCoverageId is null);

                if (rootGarantieDuType is not null)
                {
                    ClonerGarantiesEnfant(rootGarantieDuType, nouvelleCouverture, contexteBD);
                }
            }

            return nouvelleCouverture;
        }

        /// <summary>
        /// When adding RenteMensuelleCreditMBCr to a policy with no fracture option, creates a
        /// fracture root. With doitCreerSousGarantie, the root gets an insured coverage for the
        /// given insured.
        /// </summary>
        private void AjouterGarantieEnfant(int insuredId, IPAFendeVanDbContext contexteBD, IPAPolicyEx police, CoverageProductCode productCode, bool doitCreerSousGarantie)
        {
            if (productCode == CoverageProductCode.RenteMensuelleCreditMBCr && police.Coverages.All(a => a.ProductCode != CoverageProductCode.MonBonusCreditFracture))
            {
                var enfantCouverture = CreerGarantie(police, CoverageProductCode.MonBonusCreditFracture, CoverageType.CovOption, null);

                if (doitCreerSousGarantie)
                {
                    // The new fracture root is never added directly; it reaches the context as the
                    // ParentCoverage of the child added there, since DbSet.Add takes the whole
                    // reachable graph. Pairing is off so no second monthly-rent coverage is
                    // created.
                    AjouterGarantieAvecAssure(insuredId, enfantCouverture, contexteBD, police, CoverageProductCode.MonBonusCreditFracture, false, default);
                }
                else
                {
                    contexteBD.Coverages.Add(enfantCouverture);
                }
            }
        }

        /// <summary>
        /// Adds the given client's coverage under parentCouverture, as a child option for a minor
        /// on a paired product, or else as a regular option. When copying is requested, it also
        /// adds the monthly-rent partner.
        /// </summary>
        private IPACoverageEx AjouterGarantieAvecAssure(int clientId, Coverage parentCouverture, IPAFendeVanDbContext contexteBD, IPAPolicyEx police, CoverageProductCode productCode, bool copierGarantieEnfantFracture, int? surprimePerm)
        {
            var assureEntite = police.Insureds.FirstOrDefault(f => f.InsuredId == clientId);

            // Example: MonBonusCreditFracture for an insured aged 12 under a parent that itself
            // has a parent gives a ChildCovOption. The same insured under a root parent gets a
            // regular option.
            var creerGarantieSurEnfant = GarantiesAvecChildCov.Contains(productCode) && assureEntite.CalculatedAge(_dateTool, AgeCalculationMethod.MajorityAnniversaryMonth) < 18 && parentCouverture.ParentCoverageId != null;

            var garantie = creerGarantieSurEnfant ? AjouterNouvelleCouvertureEnfant(clientId, contexteBD, police, productCode, parentCouverture) : AjouterNouvelleCouverture(clientId, contexteBD, police, parentCouverture, productCode, surprimePerm);

            if (GarantiesAvecChildCov.Contains(productCode) && copierGarantieEnfantFracture)
            {
                Coverage garantieEnfantFractureParent;

                // A regular option pairs with the monthly-rent root. A child option pairs with the
                // monthly-rent coverage of the insured who holds its parent coverage.
                if (garantie.CoverageType != CoverageType.ChildCovOption)
                {
                    garantieEnfantFractureParent = police.Coverages.FirstOrDefault(a => a.ProductCode == CoverageProductCode.RenteMensuelleCreditMBCr && a.ParentCoverageId == null);
                }
                else
                {
                    garantieEnfantFractureParent = police.Coverages.FirstOrDefault(a => a.ProductCode == CoverageProductCode.RenteMensuelleCreditMBCr && a.ParentCoverageId != null && a.InsuredCoverages.Any(a2 => a2.InsuredId == garantie.ParentCoverage.InsuredCoverages.First().InsuredId));
                }

                // Without a matching monthly-rent coverage no partner is created.
                if (garantieEnfantFractureParent is not null)
                {
                    if (creerGarantieSurEnfant)
                    {
                        AjouterNouvelleCouvertureEnfant(clientId, contexteBD, police, CoverageProductCode.RenteMensuelleCreditMBCr, garantieEnfantFractureParent);
                    }
                    else
                    {
                        AjouterNouvelleCouverture(clientId, contexteBD, police, garantieEnfantFractureParent, CoverageProductCode.RenteMensuelleCreditMBCr, surprimePerm);
                    }
                }
            }

            return garantie;
        }

        /// <summary>
        /// Creates a CovOption coverage under parentCoverage with the client linked as Secondary
        /// and the permanent rating. A face-amount transaction is added unless the product is
        /// RenteMensuelleCreditMBCr.
        /// </summary>
        private IPACoverageEx AjouterNouvelleCouverture(int clientId, IPAFendeVanDbContext contexteBD, IPAPolicyEx police, Coverage parentCoverage, CoverageProductCode productCode, int? surprimePerm)
        {
            var produit = _serviceProduitGarantie.ObtenirGarantie(police.PolicyProductCode, productCode, police.EstCotationSpeciale).Donnees;

            var produitGarantie = CreerGarantie(police, produit.ProductCode, CoverageType.CovOption, parentCoverage);

            var produitGarantieCouvert = CreerInsuredCoverage(clientId, produitGarantie, surprimePerm);

            decimal montant = 0;
            // The amount is the minimum issue amount of the product's first underwriting class,
            // for example 25000, and stays 0 when there is no extension, no class or no minimum.
            if (produit.OLifEExtension != null)
            {
                var age = produit.UnderwritingClassProductList.FirstOrDefault();
                if (age != null && age.MinIssueAmt != null)
                {
                    montant = age.MinIssueAmt.Value;
                }
            }

            var coverageProduit = new CaseTransaction
            {
                Coverage = produitGarantie,
                TransactionType = CaseTransactionType.FaceAmount,
                Amount = montant
            };

            contexteBD.Coverages.Add(produitGarantie);
            contexteBD.InsuredCoverages.Add(produitGarantieCouvert);

            // The transaction object is built for every product but joins the context only here,
            // so monthly-rent coverages get no transaction.
            if (produit.ProductCode != CoverageProductCode.RenteMensuelleCreditMBCr)
            {
                contexteBD.CaseTransactions.Add(coverageProduit);
            }

            return produitGarantie;
        }

        /// <summary>
        /// New links are always Secondary; a null surprimePerm leaves the permanent rating empty.
        /// </summary>
        private static IPAInsuredCoverageEx CreerInsuredCoverage(int clientId, IPACoverageEx nouvelleCouverture, int? surprimePerm)
        {
            return new IPAInsuredCoverageEx { Coverage = nouvelleCouverture, InsuredId = clientId, InsuredType = InsuredType.Secondary, IPA_PermTableRating = surprimePerm };
        }

        /// <summary>
        /// Child options get a Secondary insured link but no amount and no transaction.
        /// </summary>
        private IPACoverageEx AjouterNouvelleCouvertureEnfant(int clientId, IPAFendeVanDbContext contexteBD, IPAPolicyEx police, CoverageProductCode productCode, Coverage parentCoverage)
        {
            var produitGarantie = CreerGarantie(police, productCode, CoverageType.ChildCovOption, parentCoverage);

            var produitGarantieCouvert = CreerInsuredCoverage(clientId, produitGarantie, null);

            contexteBD.Coverages.Add(produitGarantie);
            contexteBD.InsuredCoverages.Add(produitGarantieCouvert);

            return produitGarantie;
        }

        /// <summary>
        /// Builds an untracked coverage with the platform's commission and premium adjustment
        /// values; callers add it to the context.
        /// </summary>
        private IPACoverageEx CreerGarantie(FendeVan.Core.Models.Policy police, CoverageProductCode productCode, CoverageType coverageType, Coverage parentCoverage)
        {
            var configurationPlateforme = _serviceConfigurationProduit.ObtenirConfigurationPlateforme(police.PolicyProductCode);

            var nouvelleCouverture = new IPACoverageEx
            {
                PolicyId = police.PolicyId,
                ProductCode = productCode,
                CoverageType = coverageType,
                CoverageLivesType = CoverageLivesType.Insureds,
                PoucentageAjustementCommission = configurationPlateforme.Donnees.IPAConfiguration.IPACotationSpeciale.IPAPourcentageAjustementCommission,
                DureeAjustementPrime = configurationPlateforme.Donnees.IPAConfiguration.IPACotationSpeciale.IPADureeAjustementPrime,
                PourcentageAjustementPrime = configurationPlateforme.Donnees.IPAConfiguration.IPACotationSpeciale.IPAPourcentageAjustementPrime
            };

            // Only the navigation is set, so the parent id is resolved when the context saves.
            if (parentCoverage is not null)
            {
                nouvelleCouverture.ParentCoverage = parentCoverage;
            }

            return nouvelleCouverture;
        }

        /// <summary>
        /// Copies the child coverages of garantieACloner, and their children, under
        /// nouvelleGarantieParent as new entities. Each copy gets new Secondary insured links for
        /// the same insureds.
        /// </summary>
        private void ClonerGarantiesEnfant(Coverage garantieACloner, Coverage nouvelleGarantieParent, IPAFendeVanDbContext dbContext)
        {
            foreach (var garantieEnfantACloner in garantieACloner.ChildCoverages.ToList())
            {
                // GetDatabaseValues reads the row as stored, so unsaved edits to the original are
                // not carried into the copy, and ToObject returns a new untracked instance.
                var coverage = (Coverage)dbContext.Entry(garantieEnfantACloner).GetDatabaseValues().ToObject();
                coverage.CaseTransactions = null;
                coverage.MappingIdentifier = null;
                // Every copy in the subtree takes the new root's product code, not the code of the
                // coverage it copies.
                coverage.ProductCode = nouvelleGarantieParent.ProductCode;
                coverage.ParentCoverage = nouvelleGarantieParent;

                dbContext.Entry(coverage).State = EntityState.Added;

                // Only InsuredId is copied; ratings and other fields of the original links are
                // not.
                foreach (var garantieEnfantInsuredCoverageACloner in garantieEnfantACloner.InsuredCoverages)
                {
                    var insuredCoverage = new IPAInsuredCoverageEx
                    {
                        InsuredId = garantieEnfantInsuredCoverageACloner.InsuredId,
                        InsuredType = InsuredType.Secondary
                    };

                    dbContext.Entry(insuredCoverage).State = EntityState.Added;
                    coverage.InsuredCoverages.Add(insuredCoverage);
                }

                // Grandchildren are read from the original child and placed under its copy.
                ClonerGarantiesEnfant(garantieEnfantACloner, coverage, dbContext);
            }
        }

        /// <summary>
        /// The paired products: adding or deleting one of them also adds or deletes the other.
        /// </summary>
        private static readonly HashSet<CoverageProductCode> GarantiesAvecChildCov = new HashSet<CoverageProductCode> { CoverageProductCode.MonBonusCreditFracture, CoverageProductCode.RenteMensuelleCreditMBCr };
    }
}
