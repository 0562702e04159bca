/*
 * Handles a change to the deposit amount for one SignalR client connection. It asks that client to
 * withdraw two summary messages for this savings record. Only when the notification carries
 * adjustment messages does it push the model's MontantSpecifie back into the "Montant" field.
 * Last, it awaits the shared post-notification step if a handler was injected.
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
	public class MontantDepotFieldChangedNotificationHandler : IHubNotification<IPAEpargne>
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly IEpargne _serviceEpargne;

        public MontantDepotFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler, IEpargne serviceEpargne)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            _serviceEpargne = serviceEpargne;
        }

        /// <summary>
        /// Both removals run on every call. The key comes from string.Format, so for IdEpargne 42
        /// the first key is "VUEpargne_42_AdjustHorsLimitesMontantDepotVU". NotificationObject must
        /// be an IPAEpargne, or the cast throws.
        /// </summary>
        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
           // Toujours retirer les messages 
            hub.Clients
               .Client(notification.ConnectionId)
               .RetirerMessageSommaire(string.Format("{0}_{1}_{2}", IPAEntityType.VUEpargne, ((IPAEpargne)notification.NotificationObject).IdEpargne, "AdjustHorsLimitesMontantDepotVU"));

          // Toujours retirer les messages 
            hub.Clients
               .Client(notification.ConnectionId)
               .RetirerMessageSommaire(string.Format("{0}_{1}_{2}", IPAEntityType.VUEpargne, ((IPAEpargne)notification.NotificationObject).IdEpargne, "HorsLimitesMontantDepotVU"));

            // Toujours remettre la derniere valeur au champs visuelle 
            if (notification.AdjustmentMessages.Any())
            {
                // AdjustmentMessages must not be null for Any(). When it has entries, the client
                // field is overwritten with the model's MontantSpecifie rather than left at what
                // was typed.
                hub.Clients
                   .Client(notification.ConnectionId)
                   .SetFieldValueForDepot("Montant", ((IPAEpargne)notification.NotificationObject).MontantSpecifie);

            }

            // This step comes after the removals and the field reset, and it runs for all summary
            // sections. When no handler was injected it is skipped and the method simply ends.
            if (_postNotificationOperationsHandler != null)
            {
                // Execute base notification process at end of MontantSpecifie notification
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, UIEnums.CaseSummarySection.All, null);
            }
        }
    }
}
