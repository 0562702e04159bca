/*
 * Reads and updates the special-pricing settings of insurance coverages stored through an Entity
 * Framework context, and returns them as service responses. ModifierCotation loads one coverage
 * with its policy, insured and transaction rows, and hands the request to an assembler that
 * applies the changes and reports them. It then runs the coverage adjustment rules and saves only
 * when something changed. ObtenirCotations loads a policy's coverages and sorts them with a nested
 * comparer built once in the constructor from guarantee sequence numbers. For each base coverage
 * it gathers the selected options' product descriptions before a second assembler builds the
 * response list.
 */
using VALVIVIO.IPA.Service.Protection.Properties;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Rules;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.Assembleur;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.Helper;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using IObtenirCotationSpecialeRequete = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.IObtenirCotationSpecialeRequete;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    /// <summary>
    /// Each public method opens and disposes its own database context, so the only state kept
    /// between calls is the injected services and the comparer.
    /// </summary>
    public class CotationSpeciale : Interface.BusinessComponent.ICotationSpeciale
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly Interface.Assembleur.IObtenirCotationSpecialeRequete _asObtenirCotationSpecialeRequete;
        private readonly IModifierCotationSpecialeRequete _asModifierCotationSpecialeRequete;
        private readonly IAdjustmentHelper _adjustmentHelper;
        private readonly IIPAAdjustmentRulesProvider _adjustmentRulesProvider;
        private readonly IOutilsEstObsolete _outilsEstObsolete;
        private readonly IConfigurationProduit _serviceConfigurationProduit;
        private readonly IIllustration _serviceIllustration;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IProduitPolice _serviceProduitPolice;
        private readonly IAdmissibiliteOptions _admissibiliteOptions;
        /// <summary>
        /// Built once in the constructor from the guarantee catalogue and reused by every
        /// ObtenirCotations call to order coverages.
        /// </summary>
        private readonly IPACoverageExByCoverageTypeComparer _comparateurProtections;

        /// <summary>
        /// produitGarantie is used only here to build the ordering table and is not stored. A
        /// failing constructor call to ObtenirGarantiesToutes stops construction of the whole
        /// component.
        /// </summary>
        public CotationSpeciale(IFendeVanDbContextFactory dbContextFactory
                                , Interface.Assembleur.IObtenirCotationSpecialeRequete asObtenirCotationSpecialeRequete
                                , IModifierCotationSpecialeRequete asModifierCotationSpecialeRequete
                                , IIPAAdjustmentRulesProvider adjustmentRulesProvider
                                , IAdjustmentHelper adjustmentHelper
                                , IOutilsEstObsolete outilsEstObsolete
                                , IConfigurationProduit serviceConfigurationProduit
                                , IIllustration serviceIllustration
                                , IProduitProtection serviceProduitProtection
                                , IProduitPolice serviceProduitPolice
                                , IAdmissibiliteOptions admissibiliteOptions
                                , IProduitGarantie produitGarantie
            )
        {
            _dbContextFactory = dbContextFactory;
            _asObtenirCotationSpecialeRequete = asObtenirCotationSpecialeRequete;
            _asModifierCotationSpecialeRequete = asModifierCotationSpecialeRequete;
            _adjustmentHelper = adjustmentHelper;
            _adjustmentRulesProvider = adjustmentRulesProvider;
            _outilsEstObsolete = outilsEstObsolete;
            _serviceConfigurationProduit = serviceConfigurationProduit;
            _serviceIllustration = serviceIllustration;
            _serviceProduitProtection = serviceProduitProtection;
            _serviceProduitPolice = serviceProduitPolice;
            _admissibiliteOptions = admissibiliteOptions;
            // Maps each guarantee product code to its Sequence. ToDictionary throws if two
            // guarantees share a ProductCode, so the catalogue must have unique codes.
            var ordonnancementGaranties
                        = produitGarantie.ObtenirGarantiesToutes().Donnees.ToDictionary(x => x.ProductCode, x => x.Sequence);
            _comparateurProtections = new IPACoverageExByCoverageTypeComparer(ordonnancementGaranties);
        }

        public async Task<ReponseService<IModifierCotationSpecialeReponse>> ModifierCotation(IModifierCotationRequete requete)
        {
            ReponseService<IModifierCotationSpecialeReponse> reponse = new ReponseService<IModifierCotationSpecialeReponse>();
            // The context is disposed at the end of the block, so the entity must not be touched
            // after the method returns.
            using (IPAFendeVanDbContext contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                // With proxies and lazy loading off, related rows exist only if the Include calls
                // below load them, so the assembler and adjustment rules can only reach the
                // policy, its coverages, the insured participants and the case transactions.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var protectionEF = await contexteBD.IPACoverageEx
                                                    .Include(i => i.Policy.Coverages)
                                                    .Include(ic => ic.InsuredCoverages.Select(i => i.Insured.Participant))
                                                    .Include(ct => ct.CaseTransactions)
                                                    .FirstOrDefaultAsync(c => c.CoverageId == requete.ProtectionId);
                // An unknown ProtectionId fails the call with a ServiceException carrying the
                // journal_0007 message, before any change is made.
                if (protectionEF is null)
                {
                    throw new ServiceException(Resources.journal_0007);
                }

                // Starts as an empty response and is filled only when special pricing is being
                // turned off. Otherwise this empty object is what the assembler receives.
                var reponseObtnConfigPlateforme = new ReponseService<IPAPolicyProductConfiguration>();
                // Turning special pricing off needs the platform defaults for the policy's
                // product, read from the product configuration.
                if (requete.CotationSpeciale.EstCotationSpeciale == false)
                {
                    reponseObtnConfigPlateforme = _serviceConfigurationProduit.ObtenirConfigurationPlateforme(protectionEF.Policy.PolicyProductCode);
                    if (!reponseObtnConfigPlateforme.EstSucces)
                    {
                        // A failed configuration lookup is wrapped and returned as-is. No change
                        // has been made to the coverage at this point.
                        return new ReponseService<IModifierCotationSpecialeReponse>(reponseObtnConfigPlateforme);
                    }

                    reponse.Donnees = new ModifierCotationSpecialeReponse
                    {
                        EstCotationSpeciale = false,
                        DureeAjustementPrime = reponseObtnConfigPlateforme.Donnees.IPAConfiguration.IPACotationSpeciale.IPADureeAjustementPrime,
                        PourcentageAjustementCommission = reponseObtnConfigPlateforme.Donnees.IPAConfiguration.IPACotationSpeciale.IPAPourcentageAjustementCommission,
                        PourcentageAjustementPrime = reponseObtnConfigPlateforme.Donnees.IPAConfiguration.IPACotationSpeciale.IPAPourcentageAjustementPrime,
                        DateTarification = default,
                        SexeEquivalent = null,
                        AgeEquivalent = default,
                        StatutEquivalent = default

                    };
                }

                // Ajustement Protection
                var changements = _asModifierCotationSpecialeRequete.AjusterCotationSpeciale(requete.CotationSpeciale, protectionEF, reponseObtnConfigPlateforme);
                // The adjustment rules run on the coverage whether or not the assembler reported
                // changes. Their effects reach the database only through the SaveChangesAsync
                // below.
                await _adjustmentHelper.AdjustEntityAsync(protectionEF, EntityType.Coverage, _adjustmentRulesProvider.GetCottationSpecialeAdjustmentRules());

                // Mise à jour des résultats de calculs s'il y a eu changement
                if (changements.Any())
                {
                    // The policy is marked obsolete through the shared tool, and its
                    // CalcResultsAreUpToDate flag is cleared on the tracked entity. Both happen
                    // before the single save, so the coverage edits and the flag are written
                    // together.
                    _outilsEstObsolete.RendreObsolete(requete.PoliceId);
                    IPAPolicyEx policeEntite = contexteBD.IPAPolicyEx.FirstOrDefault(p => p.PolicyId == requete.PoliceId);
                    policeEntite.CalcResultsAreUpToDate = false;

                    // Saving happens only when changes is non-empty. With no changes, any edits
                    // from the adjustment rules stay in memory and are discarded when the context
                    // is disposed.
                    await contexteBD.SaveChangesAsync();
                }

                // Mise à jour de l'état si cotation spéciale
                reponse.Donnees = new ModifierCotationSpecialeReponse
                {
                    EstCotationSpeciale = protectionEF.EstCotationSpeciale,
                    DureeAjustementPrime = protectionEF.DureeAjustementPrime,
                    PourcentageAjustementCommission = protectionEF.PoucentageAjustementCommission,
                    PourcentageAjustementPrime = protectionEF.PourcentageAjustementPrime,
                    DateTarification = protectionEF.IPA_DateTarification,
                    SexeEquivalent = protectionEF.SexeEquivalent,
                    AgeEquivalent = protectionEF.AgeEquivalent,
                    StatutEquivalent = protectionEF.StatutEquivalent
                };
            }

            // Success is set only on this path. Early returns carry the configuration error, and
            // exceptions propagate to the caller.
            reponse.EstSucces = true;
            return reponse;
        }

        public async Task<ReponseService<IEnumerable<ObtenirCotationSpecialeReponse>>> ObtenirCotations(IObtenirCotationSpecialeRequete requete)
        {
            // Opens its own context and reads everything without tracking, so nothing in this
            // method can be saved back.
            using (IPAFendeVanDbContext contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                var policeId = requete.PoliceId;
                // Protections and sub-options are always included. Guarantees, their lines on a child and options
                // are included only for product 1037400004 or when they are attached to a parent
                // coverage. Rows are read without tracking because this method only reads.
                List<IPACoverageEx> protectionsEF = await contexteBD.IPACoverageEx.AsNoTracking()
                                                                                .Where(c => c.PolicyId == policeId
                                                                                        && ((c.CoverageType == CoverageType.Coverage)
                                                                                            || (c.CoverageType == CoverageType.SousOption)
                                                                                            || ((((c.CoverageType == CoverageType.ChildCovOption)
                                                                                                || (c.CoverageType == CoverageType.CovOption)
                                                                                                || (c.CoverageType == CoverageType.Option))
                                                                                                && ((c.Policy.PolicyProductCode == "1037400004") || (c.ParentCoverageId != null) ))))
                                                                                        ).ToListAsync();

                // A policy with no matching coverage rows fails with the same journal_0007
                // ServiceException as an unknown coverage id.
                if (!protectionsEF.Any())
                {
                    throw new ServiceException(Resources.journal_0007);
                }

                // Fait un tri par type de garantie et par ordonnancement des garanties
                // - type de garantie : une protection de base est ordonnée par son identifiant
                // - ordonancement des garantie : suivant l'ordre définie dans les fichiers de données pour une police
                protectionsEF = protectionsEF.OrderBy(x => x, _comparateurProtections).ToList();

                // The CPP flag is computed once per policy and passed unchanged to the assembler
                // for every coverage.
                var estCPP = (await _serviceIllustration.EstCPP(requete.PoliceId)).Donnees;
                // Pour toutes les protections, recuperer les options via les descriptions du service produit
                var covOptionsInfoParProtection = new Dictionary<int, IEnumerable<CovOptionProduct>>();
                // Only base coverages get an entry in the options dictionary. Sub-options and
                // options are reached through each base coverage's ChildCoverages.
                foreach (var protection in protectionsEF
                                                .Where(x => x.CoverageType == CoverageType.Coverage))
                {
                    // The coverage family depends on the policy's special-pricing flag, read by
                    // casting Policy to IPAPolicyEx. That family then selects the policy product
                    // used to determine which options are applicable.
                    var famille = _serviceProduitProtection.ObtenirFamille(protection.ProductCode, ((IPAPolicyEx) protection.Policy).EstCotationSpeciale).Donnees;
                    var policyProduct = _serviceProduitPolice.ObtenirProduit(protection.Policy.PolicyProductCode, famille).Donnees;
                    // Collects the product codes of child rows of type SousOption or Option. These
                    // are the options actually chosen on this coverage, and duplicate codes
                    // collapse into one entry.
                    var optionsSelectionnees = new HashSet<CoverageProductCode>(
                        protection.ChildCoverages
                                      .Where(x => x.CoverageType == CoverageType.SousOption
                                                || x.CoverageType == CoverageType.Option)
                                      .Select(x => x.ProductCode));

                    // assembler un chaine avec les informations d'options
                    var covOptionsInfo = _admissibiliteOptions.ObtenirOptionsApplicablesPourDateDuJour(protection.ProductCode, policyProduct)
                                                                .OrderBy(x => x.Sequence)
                                                                .ToList();

                    // Keeps, in Sequence order, only the applicable options that were selected.
                    // For example, applicable options with sequences 1, 2 and 3 where only the
                    // codes of 1 and 3 are selected give [1, 3]. ToList fixes the result now
                    // rather than on later enumeration. Add throws if two base coverages share a
                    // CoverageId.
                    covOptionsInfoParProtection.Add(protection.CoverageId, covOptionsInfo.Where(x => optionsSelectionnees.Contains(x.ProductCode)).ToList().AsEnumerable());
                }

                // The assembler receives the sorted coverage list, the options per base coverage
                // id, and the CPP flag.
                return new ReponseService<IEnumerable<ObtenirCotationSpecialeReponse>>
                {
                    EstSucces = true,
                    Donnees = _asObtenirCotationSpecialeRequete.AssemblerCotationsSpeciale(protectionsEF, covOptionsInfoParProtection, estCPP)
                };
            }
        }

        /// <summary>
        /// Orders coverages for display: by id when a base coverage is involved, and otherwise by
        /// catalogue sequence, then product code, then coverage type.
        /// </summary>
        private class IPACoverageExByCoverageTypeComparer : IComparer<IPACoverageEx>
        {
            /// <summary>
            /// Guarantee product code to catalogue sequence, shared by reference with the
            /// constructor's dictionary.
            /// </summary>
            private readonly Dictionary<CoverageProductCode, int> _ordonnancementGaranties;

            public IPACoverageExByCoverageTypeComparer(Dictionary<CoverageProductCode, int> ordonnancementGaranties)
            {
                _ordonnancementGaranties = ordonnancementGaranties;
            }

            /// <summary>
            /// Used by OrderBy in ObtenirCotations.
            /// </summary>
            public int Compare(IPACoverageEx x, IPACoverageEx y)
            {
                // If either side is a base coverage, only CoverageId decides. For example, a
                // Coverage with id 10 sorts before an Option with id 12 whatever their sequences.
                if (x.CoverageType == CoverageType.Coverage
                    || y.CoverageType == CoverageType.Coverage)
                {
                    return x.CoverageId.CompareTo(y.CoverageId);
                }

                // Both product codes must be present in the ordering table, or the indexer throws
                // KeyNotFoundException during the sort. For example, sequences 3 and 5 give a
                // negative result, so x comes first.
                var comparaison = _ordonnancementGaranties[x.ProductCode].CompareTo(_ordonnancementGaranties[y.ProductCode]);
                if (comparaison == 0)
                {
                    // En cas d'égalité on ordonne par le product code
                    comparaison = x.ProductCode.CompareTo(y.ProductCode);
                    // Two rows with the same sequence and product code can still differ by type,
                    // for example a CovOption and a ChildCovOption of the same guarantee. The enum
                    // order of CoverageType then decides.
                    if (comparaison == 0)
                    {
                        // S'il n'est pas possible de distinguer entre deux garanties
                        // on utilise le coverage type comme une deuxième source considérant
                        // que ce dernier est assez fiable
                        comparaison = x.CoverageType.CompareTo(y.CoverageType);
                    }
                }
                // Zero here means the two rows are fully equal for ordering, and OrderBy keeps
                // their original query order because it is a stable sort.
                return comparaison;
            }
        }
    }
}
