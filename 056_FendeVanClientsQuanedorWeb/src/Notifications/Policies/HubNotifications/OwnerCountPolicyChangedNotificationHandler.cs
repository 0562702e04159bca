/*
 * Handles a change in a policy's owner count by asking the calling client to refresh its
 * policyholder section, then running the shared post-notification pipeline with its default
 * arguments when that dependency is present.
 */
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using Microsoft.AspNet.SignalR.Hubs;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Policies.HubNotifications
{
    public class OwnerCountPolicyChangedNotificationHandler : IHubNotification<Policy>
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;

        public OwnerCountPolicyChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub) {
            // Sent before the null check, so the section refresh reaches the client even when no
            // pipeline handler was injected.
            hub.Clients.Client(notification.ConnectionId).RafraichirSectionPreneur();
            if (_postNotificationOperationsHandler != null)
            {
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification);
            }
        }
    }
}
