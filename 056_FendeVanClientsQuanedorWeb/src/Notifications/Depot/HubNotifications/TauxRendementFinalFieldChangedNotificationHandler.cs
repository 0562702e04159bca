/*
 * Handles a change of the depot's final yield rate for the SignalR connection that sent it. If the
 * notification has adjustment messages, the model's TauxRendementFinal replaces the client's field
 * value; if not, the two min/max summary messages for this rate are removed. The optional
 * post-notification operations follow in both cases, over all summary sections.
 */
using System.Linq;
using System.Threading.Tasks;

using Microsoft.AspNet.SignalR.Hubs;

using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Depot.HubNotifications
{
    public class TauxRendementFinalFieldChangedNotificationHandler : IHubNotification<IPAEpargne>
    {
        #region FIELDS
        /// <summary>
        /// Optional; a null value only skips the final post-notification call.
        /// </summary>
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        #endregion

        #region CONSTRUCTORS
        public TauxRendementFinalFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
        }
        #endregion

        #region IHUBNOTIFICATIONHANDLER MEMBERS

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            if (notification.AdjustmentMessages.Any())
            {
                // The cast needs NotificationObject to be an IPAEpargne; any other type throws
                // InvalidCastException.
                hub.Clients.Client(notification.ConnectionId).SetFieldValueForDepot(notification.FieldName, ((IPAEpargne)notification.NotificationObject).TauxRendementFinal);
            }
            else
            {
                // This key uses EntityId and the next uses IdEpargne, so both forms of the min/max
                // message are cleared.
                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaire($"{IPAEntityType.Epargne}_{notification.EntityId}_AdjustDepotMinMaxTauxRendementFinal");
                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaire($"{IPAEntityType.Epargne}_{((IPAEpargne)notification.NotificationObject).IdEpargne}_DepotMinMaxTauxRendementFinal");
            }

            // Reached after either branch, passing CaseSummarySection.All so no summary section is
            // left out.
            if (_postNotificationOperationsHandler != null)
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All, null);
        }
        #endregion
    }
}
