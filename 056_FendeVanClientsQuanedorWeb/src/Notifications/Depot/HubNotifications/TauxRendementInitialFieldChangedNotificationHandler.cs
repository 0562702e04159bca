/*
 * Handles a change to a savings entry's initial yield. When the notification carries adjustment
 * messages, the stored yield is sent back into the changed field. When it carries none, the two
 * related summary messages are removed from the client. In either case, the optional shared
 * post-notification step runs afterward.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Clients.Quanedor.Core.Models;
using Microsoft.AspNet.SignalR.Hubs;
using System;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Depot.HubNotifications {
	public class TauxRendementInitialFieldChangedNotificationHandler : IHubNotification<IPAEpargne> {
		private readonly IPostNotificationOperations _postNotificationOperationsHandler;
		public TauxRendementInitialFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler) {
			_postNotificationOperationsHandler = postNotificationOperationsHandler;
		}

		public async Task ExecuteNotification(NotificationParam notification, IHub hub) {
			// With adjustments present, the object's TauxRendementInitial overwrites whatever the
			// client shows in the field named by FieldName.
			if (notification.AdjustmentMessages.Any()) {
				hub.Clients.Client(notification.ConnectionId).SetFieldValueForDepot(notification.FieldName, ((IPAEpargne)notification.NotificationObject).TauxRendementInitial);
			}
			else {
				// Keys join the enum member name, an id and a suffix, so EntityId 42 gives
				// Epargne_42_AdjustDepotRendementInitial.
				hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaire($"{IPAEntityType.Epargne}_{notification.EntityId}_AdjustDepotRendementInitial");
				// This key uses the savings object's own IdEpargne rather than
				// notification.EntityId.
				hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaire($"{IPAEntityType.Epargne}_{((IPAEpargne)notification.NotificationObject).IdEpargne}_DepotRendementInitial");
			}
			// Runs after either branch, and is skipped when no handler was injected.
			if (_postNotificationOperationsHandler != null) {
				await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All);
			}
		}
	}
}
