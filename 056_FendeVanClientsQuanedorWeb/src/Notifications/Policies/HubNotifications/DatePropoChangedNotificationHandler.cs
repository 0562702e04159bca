/*
 * Forwards a proposal-date change notification to the shared post-notification pipeline, doing
 * nothing if the pipeline dependency is absent.
 */
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using Microsoft.AspNet.SignalR.Hubs;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Policies.HubNotifications
{
    public class DatePropoChangedNotificationHandler : IHubNotification<Policy>
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;

        public DatePropoChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            if (_postNotificationOperationsHandler != null)
            {
                // Unlike its sibling handlers, this passes true as the third argument and gives no
                // section argument, and it does not touch ForceValidation.
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, true);
            }
        }
    }
}
