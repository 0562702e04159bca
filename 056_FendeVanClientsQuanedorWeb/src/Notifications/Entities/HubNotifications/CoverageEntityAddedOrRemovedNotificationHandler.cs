/*
 * Handles a hub notification that a coverage was added to or removed from a policy by reloading
 * that policy and pushing UI updates to the single client connection named in the notification.
 * The policy is read once with its coverages, insureds and portfolio eagerly loaded. The code then
 * branches on the policy's product code. One branch counts coverages against the product's maximum
 * and may re-render the riders section. The other re-renders the optional benefits section and
 * decides the add-coverage button state from plan limits and standalone products. After the
 * database context is disposed, it clears stale summary messages and runs the optional
 * post-notification operations.
 */
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Validation.Queries;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Entities.HubNotifications
{
    /// <summary>
    /// Every client call in this handler targets only the connection that raised the notification,
    /// never all clients of the hub.
    /// </summary>
    public class CoverageEntityAddedOrRemovedNotificationHandler : IHubNotification<object>
    {
        /// <summary>
        /// May be null; it is only invoked after the null check at the end of ExecuteNotification.
        /// </summary>
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly IRefreshInsuredNotificationHandlerHelper _refreshInsuredNotificationHandlerHelper;
        private readonly IMediator _mediator;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IProduitPolice _serviceProduitPolice;
        private readonly IProduitProtection _serviceProduitProtection;

        private readonly IGarantie _serviceGarantie;
        private readonly IProtectionViewModel _assembleurProtection;
        private readonly IAvenant _serviceAvenant;

        public CoverageEntityAddedOrRemovedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler,
            IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper, IMediator mediator,
            IFendeVanDbContextFactory dbFactory, IProduitProtection serviceProduitProtection,
            IProduitPolice serviceProduitPolice, IGarantie serviceGarantie, IProtectionViewModel assembleurProtection,
            IAvenant serviceAvenant)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            _refreshInsuredNotificationHandlerHelper = refreshInsuredNotificationHandlerHelper;
            _mediator = mediator;
            _dbContextFactory = dbFactory;
            _serviceProduitPolice = serviceProduitPolice;
            _assembleurProtection = assembleurProtection;
            _serviceAvenant = serviceAvenant;
            _serviceGarantie = serviceGarantie;
            _serviceProduitProtection = serviceProduitProtection;
        }

        /// <summary>
        /// Work is done in a fixed order: the button and section updates first, then the summary
        /// message clean-up, then the post-notification operations.
        /// </summary>
        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // The context is disposed when this block ends, so everything after it uses only the
            // notification and hub, not the database.
            using (var dbContext = _dbContextFactory.Get(SchemaName.Default))
            {
                // FirstAsync throws if no policy has this id. The Includes load coverages with
                // their transactions and insured links, so the counts and First calls below run on
                // loaded collections.
                var policyEntity = (IPAPolicyEx) await dbContext.Policies.Where(p => p.PolicyId == notification.PolicyId)
                    .Include(p => p.Coverages.Select(co => co.CaseTransactions))
                    .Include(p => p.Coverages.Select(co => co.InsuredCoverages))
                    .Include(p => p.Insureds)
                    .Include(p => p.Portfolio)
                    .FirstAsync();

                if (policyEntity.PolicyProductCode == "1037400004")
                {
                    // A null CoveragesCounter counts as 0, so the riders section is re-rendered
                    // only on a removal with a counter of at least 2.
                    if (notification.EntityAddRemoveType == EntityAddRemoveType.Removed &&
                        policyEntity.CoveragesCounter.GetValueOrDefault() > 1)
                    {

                        await ReinitialiserAvenants(hub, policyEntity, notification.ConnectionId);
                    }

                    // Only entries of type Coverage are counted; other coverage types are ignored
                    // here and in the First lookups below.
                    var nbPrestaitons =
                        policyEntity.Coverages.Count(w => w.CoverageType == CoverageType.Coverage);
                    if (nbPrestaitons > 0)
                    {
                        if (notification.EntityAddRemoveType == EntityAddRemoveType.Added)
                        {
                            // Only on an add, the client receives the id of the first
                            // Coverage-type entry as the header block's protection id.
                            hub.Clients.Client(notification.ConnectionId).AvenantRemplacerProtectionIdBlocTete(
                                policyEntity.Coverages.First(w => w.CoverageType == CoverageType.Coverage)
                                    .CoverageId);
                        }

                        // The product is resolved from the first Coverage-type entry's product
                        // code together with the policy's special-quote flag, and its data drives
                        // the maximum-count check.
                        var produitProduct =
                            _serviceProduitProtection.ObtenirProduit(
                                policyEntity.Coverages.First(w => w.CoverageType == CoverageType.Coverage)
                                    .ProductCode, policyEntity.EstCotationSpeciale)
                                .Donnees;
                        // With a product maximum of 3, three coverages give true and the button is
                        // disabled without a warning. Two coverages give false and the button is
                        // enabled.
                        var avenantsProduitAjoutMaxAtteint =
                            nbPrestaitons >= produitProduct.OLifEExtension.IPAFamilleProduit.IPAInvalidite.IPANbMaxPrestations;

                        if (avenantsProduitAjoutMaxAtteint)
                        {
                            hub.Clients.Client(notification.ConnectionId).DisableAddCoverageButton(false);
                        }
                        else
                        {
                            hub.Clients.Client(notification.ConnectionId).EnableAddCoverageButton();
                        }
                    }
                    else
                    {
                        // With no Coverage-type entries, adding is always allowed.
                        hub.Clients.Client(notification.ConnectionId).EnableAddCoverageButton();
                    }
                }
                else
                {
                    var limites = (await _mediator.RequestThrowAsync(new IPAPolicyLimitQuery {PolicyId = notification.PolicyId } )).Data;

                    var garanties = await _serviceGarantie.ObtenirGaranties(new ObtenirGarantiesRequete { PoliceId = notification.PolicyId });
                    var optionalBenefits = _assembleurProtection.AssemblerGaranties(garanties.Donnees);
                    // Either limit being reached is passed to the benefits view as the single flag
                    // NbMaxAssureAtteint.
                    var nombreMaximumAssureAtteint = limites.InsuredMaxReached || limites.SumClientEntrepriseMaxReached;

                    // Renders the benefits partial view to an HTML string on the server. The
                    // ViewData carries the max-reached flag and a view context holding the policy
                    // id.
                    var htmlGaranties = ViewHelper.RenderPartialView("PartialView", "~/Views/OptionalBenefit/_OptionalBenefits.cshtml", optionalBenefits, new ViewDataDictionary { { "NbMaxAssureAtteint",nombreMaximumAssureAtteint}, { "ContexteVue", new ContexteViewModel { IllustrationSelectionnee = notification.PolicyId} } } );

                    hub.Clients.Client(notification.ConnectionId).RemplacerSectionGarantie(htmlGaranties);

                    // Awaited before the button decision, so the applicable coverage options are
                    // refreshed before the client is told whether it can add more.
                    await _refreshInsuredNotificationHandlerHelper.RefreshApplicableCovOptions(policyEntity, hub, notification.PolicyId);

                    // This result's CoverageMaxReached and Limitator feed the button decision
                    // below.
                    var planLimitsInformation = await _mediator.RequestThrowAsync(new IPAPolicyLimitQuery
                    {
                        PolicyId = notification.PolicyId
                    });

                    // True if any coverage's product is flagged standalone (IPAStandalone == 1).
                    // Lookups that fail or return no data are skipped. Because Select is lazy, Any
                    // stops calling the product service at the first standalone match.
                    var estStandalone = policyEntity.Coverages.Select(x => new
                    {
                        ProductCode = x.ProductCode,
                        estCotationSpeciale = ((IPACoverageEx)x).EstCotationSpeciale,
                        PolicyProduct = _serviceProduitPolice.ObtenirProduitPourProductCode(x.ProductCode)
                    }).Where(x => x.PolicyProduct.EstSucces && x.PolicyProduct.Donnees != null).Any(x => ((IPAPolicyProductOLifEExtension)x.PolicyProduct.Donnees.OLifEExtension).IPAStandalone == 1);




                    // The coverage limit takes precedence over the standalone check. With
                    // MaxNbOfCoverages 1 the button is disabled silently; with 4 it is disabled
                    // and the warning is shown.
                    if (planLimitsInformation.Data.CoverageMaxReached)
                    {
                        bool afficherAvertissementMaxAtteint = planLimitsInformation.Data.Limitator.MaxNbOfCoverages != 1;
                        hub.Clients.Client(notification.ConnectionId).DisableAddCoverageButton(afficherAvertissementMaxAtteint);
                    }
                    else if (estStandalone)
                    {
                        hub.Clients.Client(notification.ConnectionId).DisableAddCoverageButton(false);
                    }
                    else
                    {
                        hub.Clients.Client(notification.ConnectionId).EnableAddCoverageButton();
                    }
                }
            }

            // On an add, removes every summary message whose id starts with
            // "<EntityType>_<EntityId>_". For example, an entity of type X with id 12 gives the
            // prefix "X_12_".
            if (notification.EntityAddRemoveType == EntityAddRemoveType.Added)
            {
                var idMessage = $"{notification.EntityType}_{notification.EntityId}_";
                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(idMessage);
            }

            // On a removal, clears the policy-level message about minimum coverages for this
            // policy.
            if (notification.EntityAddRemoveType == EntityAddRemoveType.Removed)
            {
                var idMessage = $"{EntityType.Policy}_{notification.PolicyId}_PolicyHasMinCoverages";
                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(idMessage);
            }

            if (_postNotificationOperationsHandler != null)
            {
                // The last step. It targets the premium detail summary section and passes false as
                // the flag argument.
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.DetailPrime);
            }
        }

        /// <summary>
        /// Fetches the riders eligible for the policy and builds their view models using the
        /// policy's product code. It renders the riders partial view with the policy id as view
        /// context and replaces the riders section on the given connection only.
        /// </summary>
        private async Task ReinitialiserAvenants(IHub hub, Policy police, string connectionId)
        {
            var avenantAdmissibles = await _serviceAvenant.ObtenirAvenants(new ObtenirAvenantsRequete
            {
                PoliceId = police.PolicyId
            });

            var vmAvenant = _assembleurProtection.AssemblerAvenants(avenantAdmissibles.Donnees, police.PolicyProductCode);

            var html = ViewHelper.RenderPartialView("PartialView", "~/Views/Produit/Avenant/_Avenants.cshtml", vmAvenant, new ViewDataDictionary { { "ContexteVue", new ContexteViewModel { IllustrationSelectionnee = police.PolicyId } } });


            hub.Clients.Client(connectionId).RemplacerSectionAvenant(html);
        }
    }
}
