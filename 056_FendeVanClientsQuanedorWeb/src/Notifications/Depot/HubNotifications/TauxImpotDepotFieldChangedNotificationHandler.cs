/*
 * Handles a change to the deposit tax rate field for one SignalR client connection. It always
 * withdraws the two tax rate limit messages for the savings record from that client. When
 * adjustment messages are present, it sends the model's TauxImpot back to the field named by the
 * notification. It ends by awaiting the shared post-notification step, if a handler exists.
 */
using FendeVan.Core.Engines.Notifications;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models;
using Microsoft.AspNet.SignalR.Hubs;
using FendeVan.Core.Workflows.Validation.Common;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using UIEnums = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Depot.HubNotifications
{
	public class TauxImpotDepotFieldChangedNotificationHandler : IHubNotification<IPAEpargne>
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly IEpargne _serviceEpargne;

        public TauxImpotDepotFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler, IEpargne serviceEpargne)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            _serviceEpargne = serviceEpargne;
        }

        /// <summary>
        /// Keys are built as entity type, IdEpargne and code joined by underscores, such as
        /// "VUEpargne_42_HorsLimitesTauxImpotVU" for IdEpargne 42. The cast to IPAEpargne must
        /// succeed.
        /// </summary>
        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // Toujours retirer les messages 
            hub.Clients
               .Client(notification.ConnectionId)
               .RetirerMessageSommaire(string.Format("{0}_{1}_{2}", IPAEntityType.VUEpargne, ((IPAEpargne)notification.NotificationObject).IdEpargne, "AdjustDepotMinMaxTauxImpotFinal"));

            // Toujours retirer les messages 
            hub.Clients
               .Client(notification.ConnectionId)
               .RetirerMessageSommaire(string.Format("{0}_{1}_{2}", IPAEntityType.VUEpargne, ((IPAEpargne)notification.NotificationObject).IdEpargne, "HorsLimitesTauxImpotVU"));

            // Any() needs a non-null AdjustmentMessages. An empty list leaves the client field
            // untouched.
            if (notification.AdjustmentMessages.Any())
            {
                // Unlike a fixed field name, notification.FieldName picks the target field, so the
                // value returns to whichever field raised the change.
                hub.Clients
                   .Client(notification.ConnectionId)
                   .SetFieldValueForDepot(notification.FieldName, ((IPAEpargne)notification.NotificationObject).TauxImpot);
            }
            // This runs after the removals and the possible reset. It covers all summary sections
            // and is skipped when no handler was injected.
            if (_postNotificationOperationsHandler != null)
            {
                // Execute base notification process at end of TauxImpot notification
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false,
                                                                            UIEnums.CaseSummarySection.All, null);
            }
        }
    }
}
