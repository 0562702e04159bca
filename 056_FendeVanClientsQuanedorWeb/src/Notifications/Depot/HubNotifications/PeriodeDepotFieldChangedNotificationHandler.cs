/*
 * Reacts to a change in the deposit period for one SignalR client connection. Every call first
 * tells that client to drop the two duration limit messages for this savings record. Only if
 * adjustment messages exist does it write the model's DureeDepot back into the "Periode" field.
 * Then it awaits the common post-notification handler when one is present.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using UIEnums = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Workflows.Validation.Common;
using Microsoft.AspNet.SignalR.Hubs;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Depot.HubNotifications
{
	public class PeriodeDepotFieldChangedNotificationHandler : IHubNotification<IPAEpargne>
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly IEpargne _serviceEpargne;

        public PeriodeDepotFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler, IEpargne serviceEpargne)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            _serviceEpargne = serviceEpargne;
        }

        /// <summary>
        /// The message keys join entity type, IdEpargne and code. For IdEpargne 7 the second key
        /// becomes "VUEpargne_7_HorsLimitesDureeDepotVU". A NotificationObject that is not an
        /// IPAEpargne makes the cast throw.
        /// </summary>
        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {

             // Toujours retirer les messages 
             hub.Clients
               .Client(notification.ConnectionId)
               .RetirerMessageSommaire(string.Format("{0}_{1}_{2}", IPAEntityType.VUEpargne, ((IPAEpargne)notification.NotificationObject).IdEpargne, "AdjustHorsLimitesDureeDepotVU"));

            // Toujours retirer les messages 
            hub.Clients
               .Client(notification.ConnectionId)
               .RetirerMessageSommaire(string.Format("{0}_{1}_{2}", IPAEntityType.VUEpargne, ((IPAEpargne)notification.NotificationObject).IdEpargne, "HorsLimitesDureeDepotVU"));

            // Toujours remetttre la valeur à la derniere valeur valable
            if (notification.AdjustmentMessages.Any())
            {
                // This runs only when the notification holds adjustments. The "Periode" field then
                // shows the model's DureeDepot instead of the typed value. A null
                // AdjustmentMessages makes Any() throw before this point.
                hub.Clients
                   .Client(notification.ConnectionId)
                   .SetFieldValueForDepot("Periode", ((IPAEpargne)notification.NotificationObject).DureeDepot);
            }

            // This is awaited last so the shared processing for all summary sections sees the
            // state left by the steps above. A missing handler means this step is skipped.
            if (_postNotificationOperationsHandler != null)
            {
                // Execute base notification process at end of Periode Depot notification
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, UIEnums.CaseSummarySection.All, null);
            }
        }
    }
}
