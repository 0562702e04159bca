/*
 * Forwards a notification about a changed insured field to the shared post-notification
 * operations, after turning on forced validation. When the injected handler is null, nothing
 * happens.
 */
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Core;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Workflows.Validation.Common;
using Microsoft.AspNet.SignalR.Hubs;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Common
{
    public class PostInsuredFieldNotificationHandler : IPostInsuredFieldChangedNotification 
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;

        public PostInsuredFieldNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        public async Task ExecuteNotification(IHub hub, NotificationParam notification,
                                              CaseSummarySection caseSummaryRefreshLevel = CaseSummarySection.None,
                                              List<ValidationMessage> adjustmentMessages = null)
        {
            if (_postNotificationOperationsHandler != null)
            {
                // Changes the notification passed in, so the caller also sees ForceValidation set.
                notification.ForceValidation = true;
                // The summary section to refresh and the adjustment messages are passed through as
                // given.
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, caseSummaryRefreshLevel, adjustmentMessages);
            }
        }
    }
}
