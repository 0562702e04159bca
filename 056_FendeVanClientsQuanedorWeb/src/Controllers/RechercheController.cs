/*
 * An ASP.NET MVC controller that searches illustrations, deletes them and reassigns them to
 * another representative. Each search action sends a RechercherIllustrationsQuery through the
 * mediator for the connected agent, then turns the results into a RechercheViewModel with the
 * illustration assembler. The current-information service supplies the agent, policy id and
 * portfolio id, and InitialiserContexte from the base class runs before most views are built. For
 * reassignment, AfficherRepresentantReattribution returns the chosen illustrations with an empty
 * representative list, RechercherRepresentant returns matches by name, and ConfirmerReattribution
 * applies the change. Deleting and reassigning both drop the "policyId" route value when the
 * loaded portfolio is affected.
 */
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Recherche.Queries;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Attributes;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Types;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Agents.Common;
using ShortBus;
using System;
using UIEnums = FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using RechercheRepresentantViewModel = FendeVan.Clients.Quanedor.Web.Models.RechercheRepresentantViewModel;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Configuration;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    /// <summary>
    /// Passes the Recherche navigation tab and the product services to the base class, which
    /// exposes the product services used by ObtenirListeProduitsDisponibleRecherche.
    /// </summary>
    public class RechercheController : BaseController
    {
        /// <summary>
        /// Sort key handed to the view when the caller gives none; RechercheInitiale always uses
        /// it.
        /// </summary>
        private const string DEFAULT_SORT_ORDER = "date_desc";
        /// <summary>
        /// Sent as ItemsPerPage on every illustration search, so each search returns a single page
        /// of up to this many rows. The response's PossedeMaximumResultatPossible flag is copied to
        /// the view model alongside it.
        /// </summary>
        private const int MAX_NUM_RESLT = 50000;

        #region Services metiers
        /// <summary>
        /// Used only by ConfirmerReattribution to reassign illustrations.
        /// </summary>
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IIllustration _serviceIllustration;
        /// <summary>
        /// Used only by RechercherRepresentant to look up users by name.
        /// </summary>
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IUtilisateur _serviceUtilisateur;
        #endregion

        #region Assembleurs
        private readonly IRechercheRepresentantViewModel _assembleurRechercheRepresentant;
        private readonly IRechercheIllustrationViewModel _assembleurRechercheIllustration;
        /// <summary>
        /// Supplies the current representative's view model, whose CodeReseau narrows the
        /// representative search.
        /// </summary>
        private readonly IRepresentant _businessWorkflowRepresentant;
        /// <summary>
        /// Loads portfolio snapshots by id for the delete-confirmation and reassignment screens.
        /// </summary>
        private readonly Illustration _businessWorkflowIllustration;
        #endregion

        public RechercheController(
              IMediator mediator,
              ICurrentInformationService currentInformationService,
              IAssembleurRequete assembleurRequete,
              VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IIllustration serviceIllustration,
              VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IUtilisateur serviceUtilisateur,
              IRechercheRepresentantViewModel assembleurRechercheRepresentant,
              IRechercheIllustrationViewModel assembleurRechercheIllustration,
              IRepresentant businessWorkflowRepresentant,
              VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection serviceProtection,
              VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.ICotationSpecialePolice serviceCotationSpecialePolice,
              Illustration businessWorkflowIllustration,
              VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitPolice serviceProduitPolice,
              VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitProtection serviceProduitProtection,
              VALVIVIO.IPA.Service.Produit.Interface.Service.IConfigurationProduit serviceConfigurationProduit,
              Helper.ISommaireHelper sommaireHelper
              )
            : base(mediator, currentInformationService, serviceProtection, serviceCotationSpecialePolice, assembleurRequete, Types.UIEnums.OngletNavigation.Recherche, serviceProduitPolice, serviceProduitProtection, serviceConfigurationProduit, sommaireHelper)
        {
            _serviceIllustration = serviceIllustration;
            _assembleurRechercheRepresentant = assembleurRechercheRepresentant;
            _assembleurRechercheIllustration = assembleurRechercheIllustration;
            _serviceUtilisateur = serviceUtilisateur;
            _businessWorkflowRepresentant = businessWorkflowRepresentant;
            _businessWorkflowIllustration = businessWorkflowIllustration;
        }

        [HttpGet]
        public async Task<ActionResult> AfficherRechercheSauvegarde()
        {
            // This is the only action that unwraps the policy id with .Value, so it needs a policy
            // id in the current context.
            await InitialiserContexte(_currentInformationService.GetPolicyId().Value, UIEnums.OngletNavigation.NonDefini);

            return View("_RechercheSauvegardePartial");
        }

        [HttpGet]
        [Autorisation("DSIGN_IRECHILLUSTR")]
        public async Task<ActionResult> RechercheInitiale(bool EstRecherchePourZip = false)
        {
            // The agent's AgentId both scopes the query and is given to the assembler when
            // building result rows.
            var agentDesktop = _currentInformationService.GetCurrentAgentSync();

            await InitialiserContexte(_currentInformationService.GetPolicyId(), UIEnums.OngletNavigation.NonDefini);

            // The initial search sends no name filters and no network-access flags, unlike
            // RechercheSimple and RechercheAvance.
            var searchResponse = await _mediator.RequestThrowAsync(new RechercherIllustrationsQuery
            {
                ItemsPerPage = MAX_NUM_RESLT,
                AgentConnecte = agentDesktop.AgentId,
                SourceSchema = FendeVan.Core.Models.Constants.SchemaName.Laferriere,
                EstRecherchePourZip = EstRecherchePourZip
            });

            // Only this action fills ListeProduits, because it renders the full "Rechercher" view;
            // the other searches return only the list partial.
            var monViewModel = new RechercheViewModel()
            {
                Illustrations = _assembleurRechercheIllustration.AssemblerRechercheIllustration(searchResponse.Data.Resultats.ToList(), agentDesktop.AgentId).ToList(),
                SortOrder = DEFAULT_SORT_ORDER,
                CurrentPolicyId = _currentInformationService.GetPolicyId(),
                ListeProduits = ObtenirListeProduitsDisponibleRecherche(),
                PossedeMaximumResultatPossible = searchResponse.Data.PossedeMaximumResultatPossible
            };

            return View("Rechercher", monViewModel);
        }

        [HttpGet]
        [Autorisation("DSIGN_IRECHILLUSTR")]
        public async Task<ActionResult> RechercheSimple(string sortOrder, string nomRecherche, string prenomRecherche, string nomIllustRecherche, bool estRecherchePourZip = false)
        {
            var agentDesktop = _currentInformationService.GetCurrentAgentSync();
            // The policy id is read once and reused for the context and the view model.
            var policyId = _currentInformationService.GetPolicyId();

            await InitialiserContexte(policyId, UIEnums.OngletNavigation.NonDefini);

            // The two network-access flags are evaluated for the current user on every call and
            // passed to the query with the name filters.
            var searchResponse = await _mediator.RequestThrowAsync(new RechercherIllustrationsQuery
            {
                ItemsPerPage = MAX_NUM_RESLT,
                AgentConnecte = agentDesktop.AgentId,
                SourceSchema = FendeVan.Core.Models.Constants.SchemaName.Laferriere,
                Prenom = prenomRecherche,
                Nom = nomRecherche,
                NomIllustration = nomIllustRecherche,
                AAccesIllustrationMonReseau = FendeVan.Clients.Quanedor.Core.Infrastructure.Securite.Autorisation.AAcces("DSIGN_IACCILLUSTRRESEAU"),
                AAccesIllustrationTousReseau = FendeVan.Clients.Quanedor.Core.Infrastructure.Securite.Autorisation.AAcces("DSIGN_IACCILLUSTRTOUSRES"),
                EstRecherchePourZip = estRecherchePourZip
            });

            // sortOrder is not part of the query; it only travels to the view and falls back to
            // date_desc when null.
            var monViewModel = new RechercheViewModel()
            {
                Illustrations = _assembleurRechercheIllustration.AssemblerRechercheIllustration(searchResponse.Data.Resultats.ToList(), agentDesktop.AgentId).ToList(),
                SortOrder = sortOrder ?? DEFAULT_SORT_ORDER,
                CurrentPolicyId = policyId,
                PossedeMaximumResultatPossible = searchResponse.Data.PossedeMaximumResultatPossible
            };

            return PartialView("_ListeIllustrationsPartial", monViewModel);
        }

        [HttpGet]
        [Autorisation("DSIGN_IRECHILLUSTR")]
        public async Task<ActionResult> RechercheAvance(
            string sortOrder,
            string nomRecherche,
            string prenomRecherche,
            string nomIllustRecherche,
            string dateNaissanceRecherche,
            string produitRecherche,
            string nomRepresentantRecherche,
            string prenomRepresentantRecherche,
            long? idPoliceRecherche,
            bool estRecherchePourZip = false)
        {
            // Ids above int.MaxValue are replaced by -1 before IdPolice is narrowed to int?, so
            // the later cast cannot overflow. For example, 3000000000 becomes -1. A null id is
            // left untouched because the lifted comparison with null is false.
            if (idPoliceRecherche > int.MaxValue)
            {
                idPoliceRecherche = -1;
            }

            var agentDesktop = _currentInformationService.GetCurrentAgentSync();
            var policyId = _currentInformationService.GetPolicyId();

            await InitialiserContexte(policyId, UIEnums.OngletNavigation.NonDefini);

            // Same as the simple search plus birth date, product, representative name and policy
            // id filters; a null policy id stays null in the query.
            var searchResponse = await _mediator.RequestThrowAsync(new RechercherIllustrationsQuery
            {
                ItemsPerPage = MAX_NUM_RESLT,
                AgentConnecte = agentDesktop.AgentId,
                SourceSchema = FendeVan.Core.Models.Constants.SchemaName.Laferriere,
                Prenom = prenomRecherche,
                Nom = nomRecherche,
                NomIllustration = nomIllustRecherche,
                DateNaissance = dateNaissanceRecherche,
                Produit = produitRecherche,
                NomRepresentant = nomRepresentantRecherche,
                PrenomRepresentant = prenomRepresentantRecherche,
                AAccesIllustrationMonReseau = FendeVan.Clients.Quanedor.Core.Infrastructure.Securite.Autorisation.AAcces("DSIGN_IACCILLUSTRRESEAU"),
                AAccesIllustrationTousReseau = FendeVan.Clients.Quanedor.Core.Infrastructure.Securite.Autorisation.AAcces("DSIGN_IACCILLUSTRTOUSRES"),
                IdPolice = idPoliceRecherche.HasValue ? (int?)idPoliceRecherche.Value : (int?)null,
                EstRecherchePourZip = estRecherchePourZip
            });

            // As in RechercheSimple, the sort order is only passed through to the partial.
            var monViewModel = new RechercheViewModel()
            {
                Illustrations = _assembleurRechercheIllustration.AssemblerRechercheIllustration(searchResponse.Data.Resultats.ToList(), agentDesktop.AgentId).ToList(),
                SortOrder = sortOrder ?? DEFAULT_SORT_ORDER,
                CurrentPolicyId = policyId,
                PossedeMaximumResultatPossible = searchResponse.Data.PossedeMaximumResultatPossible
            };

            return PartialView("_ListeIllustrationsPartial", monViewModel);
        }

        [HttpPost]
        [Autorisation("DSIGN_ISUPPRILLUSTR")]
        public async Task<ActionResult> AfficherSupprimerConfirm(int[] portfolioIds, bool possedeIllustrationAutreAgent)
        {
            // portfolioIds must not be null, because ToList is called on it.
            var agentDesktop = _currentInformationService.GetCurrentAgentSync();

            // possedeIllustrationAutreAgent is echoed from the request, not worked out here; the
            // snapshots are loaded for the given ids on behalf of the connected agent.
            var monViewModel = new RechercheSupprimerViewModel
            {
                Illustrations = _businessWorkflowIllustration.ObtenirPortfolioSnapshotParIDPourToutAgent(portfolioIds.ToList(), agentDesktop.AgentId).ToList(),
                PossedeIllustrationAutreAgent = possedeIllustrationAutreAgent,
            };

            return PartialView("SupprimerIllustrationsPartial", monViewModel);
        }

        /// <summary>
        /// Actions to delete illustrations
        /// </summary>
        /// <param name="portfolioIds">Ids of the illustration to be deleted.</param>
        /// <param name="connectionId">Connection id passed to the delete command.</param>
        /// <returns>A JSON result indicating success.</returns>
        [HttpPost]
        [Autorisation("DSIGN_ISUPPRILLUSTR")]
        public async Task<ActionResult> SupprimerIllustrations(int[] portfolioIds, string connectionId)
        {
            // The delete command targets the Snapshot schema, while the searches above read the
            // Laferriere schema.
            await _mediator.RequestThrowAsync(new DeletePortfolioCommand
            {
                PortfolioIds = portfolioIds.ToList(),
                ConnectionId = connectionId,
                SourceSchema = FendeVan.Core.Models.Constants.SchemaName.Snapshot
            });

            // With a loaded portfolio 12, deleting [5, 12] removes the route value and deleting
            // [5] keeps it; with no loaded portfolio, it is always removed.
            var portfolioId = _currentInformationService.GetPortfolioId();

            // If the searched illustration is deleted, remove the policyId route value so that the searched illustration is not charged
            if (!portfolioId.HasValue || portfolioIds.Contains(portfolioId.Value))
            {
                Url.RequestContext.RouteData.Values.Remove("policyId");
            }

            // The response is always true; this action builds no failure result of its own.
            return Json(new ReponseJson<bool>(true), JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        [Autorisation("DSIGN_IREATRIBILLUSTR", "DSIGN_IREATRIBILLUSTRRES", "DSIGN_IREATRIBILLUSTRSS")]
        public async Task<ActionResult> AfficherRepresentantReattribution(int[] portfolioIds)
        {
            var policyId = _currentInformationService.GetPolicyId();
            await InitialiserContexte(_currentInformationService.GetPolicyId(), UIEnums.OngletNavigation.NonDefini);

            var agentProprietaire = _currentInformationService.GetCurrentAgentSync();

            // This is the same snapshot lookup as AfficherSupprimerConfirm, so the reassignment
            // screen lists the illustrations being moved.
            var illustrations = _businessWorkflowIllustration.ObtenirPortfolioSnapshotParIDPourToutAgent(portfolioIds.ToList(), agentProprietaire.AgentId);

            // The list starts empty; RechercherRepresentant supplies the matches later as a
            // separate partial.
            var viewModel = new RechercheRepresentantViewModel()
            {
                Representants = new List<ResultatRepresentantViewModel>(),
                CurrentPolicyId = policyId,
                SortOrder = "",
                illustrations = illustrations.ToList()
            };

            return PartialView("RechercherRepresentant", viewModel);
        }

        [HttpGet]
        public async Task<ActionResult> RechercherRepresentant(string sortOrder, string nomRecherche, string prenomRecherche)
        {
            var policyId = _currentInformationService.GetPolicyId();

            // The two-letter language from the current culture is put into the user-search
            // request.
            var langue = LocalizationHelper.GetTwoLetterLanguageFromCulture();

            await InitialiserContexte(policyId, UIEnums.OngletNavigation.NonDefini);

            // The current representative's network code limits the search to users in that
            // network.
            var repModel = await _businessWorkflowRepresentant.ObtenirViewModel();

            var requete = _assembleurRequete.AssemblerRechercheUtilisateurRequete(langue, nomRecherche, prenomRecherche, repModel.CodeReseau);

            var results = await _serviceUtilisateur.RechercherUtilisateurs(requete);

            // When the user service reports failure, the partial gets a null model rather than an
            // empty list.
            var representants = results.EstSucces
                ? _assembleurRechercheRepresentant.AssemblerRepresentant(results.Donnees)
                : null;

            return PartialView("_ListeRepresentant", representants);
        }

        [HttpPost]
        [Autorisation("DSIGN_IREATRIBILLUSTR", "DSIGN_IREATRIBILLUSTRRES", "DSIGN_IREATRIBILLUSTRSS")]
        public async Task<ActionResult> ConfirmerReattribution(int[] portfolioIds, int representantId)
        {
            // Reassignment goes straight to the illustration service instead of the mediator, and
            // its result is not checked before reporting success.
            await _serviceIllustration.ReattribuerIllustrations(representantId, portfolioIds);

            // Uses the same route-value rule as SupprimerIllustrations, applied to the reassigned
            // ids.
            var portfolioId = _currentInformationService.GetPortfolioId();

            // If the searched illustration is reattributed, remove the policyId route value so that the searched illustration is not charged
            if (!portfolioId.HasValue || portfolioIds.Contains(portfolioId.Value))
            {
                Url.RequestContext.RouteData.Values.Remove("policyId");
            }

            return Json(new ReponseJson<bool>(true), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Builds a map from protection code to platform for the search's product filter. Platforms
        /// are visited in ascending order, and each platform's products are sorted by Sequence.
        /// </summary>
        private Dictionary<string, string> ObtenirListeProduitsDisponibleRecherche()
        {
            var plateformes = _serviceConfigurationProduit.ObtenirListePlateformes().Donnees.OrderBy(x => x);

            var produits = new Dictionary<string, string>();
            foreach (var plateforme in plateformes)
            {
                // Products are fetched once per platform, and each family then filters this same
                // sequence.
                var coverageProducts = _serviceProduitProtection.ObtenirProduitsPourPlateforme(plateforme, false).Donnees.OrderBy(produit => produit.Sequence);
                // Families are visited in the order the configuration service returns them.
                var familles = _serviceConfigurationProduit.ObtenirFamilles(plateforme).Donnees;
                foreach (var famille in familles)
                {
                    // Keeps products whose family type code equals the current family and projects
                    // their protection codes.
                    var prodToken = coverageProducts
                                        .Where(product => product.OLifEExtension.IPAFamilleProduit.PolicyProductTypeCode.Attributes.tc == famille)
                                        .Select(x => x.OLifEExtension.IPACodeProtection);
                    foreach (string tc in prodToken)
                    {
                        // The first platform that yields a code keeps it. If code X appears on
                        // platforms "A" and "B", it maps to "A" because "A" is visited first.
                        if (!produits.ContainsKey(tc))
                        {
                            produits[tc] = plateforme;
                        }
                    }
                }
            }

            return produits;
        }
    }
}
