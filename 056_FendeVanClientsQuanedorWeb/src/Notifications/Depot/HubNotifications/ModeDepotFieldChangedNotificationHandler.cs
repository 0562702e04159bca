/*
 * Handles a change to the deposit mode of a savings (IPAEpargne) entity by refreshing the caller's
 * deposit section over SignalR. It first clears the deposit-mode inconsistency summary message for
 * that savings entity. It then loads the savings data through the savings service and reads the
 * policy's payment mode from the insurance schema. Both are combined into a DepotViewModel plus a
 * "Sommaire" view-data entry, rendered server-side into the deposit partial view and pushed to the
 * same connection. Finally it hands off to the optional post-notification operations for every
 * summary section.
 */
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using UIEnums = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using Microsoft.AspNet.SignalR.Hubs;
using System.Data.Entity;
using System.Web.Mvc;
using System.Linq;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Depot.HubNotifications
{
    public class ModeDepotFieldChangedNotificationHandler : IHubNotification<IPAEpargne>
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly IEpargne _serviceEpargne;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public ModeDepotFieldChangedNotificationHandler(
            IPostNotificationOperations postNotificationOperationsHandler,
            IEpargne serviceEpargne,
            IFendeVanDbContextFactory dbContextFactory)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            _serviceEpargne = serviceEpargne;
            _dbContextFactory = dbContextFactory;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // The message key is the entity type, the savings id and the IncoherenceModeDepotVU
            // validation message joined by underscores, so with id 42 it starts "Epargne_42_";
            // only the connection that raised the notification is updated.
            hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaire(string.Format("{0}_{1}_{2}", IPAEntityType.Epargne, ((IPAEpargne)notification.NotificationObject).IdEpargne, FendeVan.Clients.Quanedor.Core.Engines.Validation.Rules.ValidationMessage.IncoherenceModeDepotVU));

            // The savings data is looked up by policy id, not by the savings id taken from the
            // notification object.
            ReponseService<IObtenirEpargneReponse> reponse = await _serviceEpargne.ObtenirEpargne(new ObtenirEpargneRequete { PoliceId = notification.PolicyId });

            DepotViewModel depot = new DepotViewModel {
                ModeDepot = reponse.Donnees.ModeDepot,
                Montant = reponse.Donnees.MontantSpecifie,
                IndicateurMontant = reponse.Donnees.ContientDepotParPeriode,
                IndicateurVersForf = reponse.Donnees.ContientVersementForfaitaireOuRetrait,
                Periode = reponse.Donnees.DureeDepot,
                TauxImpot = reponse.Donnees.TauxImpot
            };

            ViewDataDictionary viewData = new ViewDataDictionary();
            
            // The factory result is cast with as to reach IPAPolicyEx; the context is disposed
            // once the summary model is built, which is safe because SommaireViewModel holds only
            // a copied enum value.
            using (var dbContext = _dbContextFactory.Get(SchemaName.Insurance) as IIPAFendeVanDbContext)
            {
                // AsNoTracking is used because the policy is only read to get its payment mode.
                var policy = dbContext.IPAPolicyEx.AsNoTracking().FirstOrDefault(p => p.PolicyId == notification.PolicyId);

                SommaireViewModel sommaire = new SommaireViewModel
                {
                    PeriodicitePrime = (Types.UIEnums.PeriodicitePrime)policy.PaymentMode
                };

                viewData.Add("Sommaire", sommaire);
            }

            // The partial receives depot as its model and the summary through view data, and the
            // resulting HTML string is what is sent to the client.
            var contentSection = ViewHelper.RenderPartialView("PartialView", "~/Views/Depot/_SectionDepot.cshtml", depot, viewData);

            SectionContenu<string> sectionDepot = new SectionContenu<string>(contentSection);

            hub.Clients.Client(notification.ConnectionId).RefreshSectionDepot(sectionDepot);

            // The post-notification handler is optional; passing All asks it to cover every
            // summary section after the deposit refresh.
            if (_postNotificationOperationsHandler != null)
            {
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, UIEnums.CaseSummarySection.All);
            }
        }
    }
}
