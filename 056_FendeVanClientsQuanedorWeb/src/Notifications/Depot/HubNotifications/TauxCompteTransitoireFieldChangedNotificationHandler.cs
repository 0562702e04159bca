/*
 * Handles a change of the depot's transitional account rate for the SignalR connection that raised
 * it. With adjustment messages present, the model's TauxCompteTransitoire is written back to the
 * client's field; with none, the two summary messages tied to this rate are removed. Either way,
 * the optional post-notification operations then run over all summary sections.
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
    public class TauxCompteTransitoireFieldChangedNotificationHandler : IHubNotification<IPAEpargne>
    {
        #region FIELDS
        /// <summary>
        /// Optional; when null, the closing post-notification call is skipped.
        /// </summary>
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        #endregion

        #region CONSTRUCTORS
        public TauxCompteTransitoireFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler)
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
                hub.Clients.Client(notification.ConnectionId).SetFieldValueForDepot(notification.FieldName, ((IPAEpargne)notification.NotificationObject).TauxCompteTransitoire);
            }
            else
            {
                // Keyed on EntityId while the next key uses IdEpargne, so messages recorded under
                // either id are cleared.
                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaire($"{IPAEntityType.Epargne}_{notification.EntityId}_AdjustDepotCompteTransitoire");
                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaire($"{IPAEntityType.Epargne}_{((IPAEpargne)notification.NotificationObject).IdEpargne}_DepotCompteTransitoire");
            }

            // Runs after either branch, with CaseSummarySection.All so every summary section is
            // covered rather than one.
            if (_postNotificationOperationsHandler != null)
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All, null);
        }
        #endregion
    }
}
