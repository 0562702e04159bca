/*
 * Handles a participant field change by marking the notification for forced validation and passing
 * it to the injected post-notification operations, with the modal turned off.
 */
using Microsoft.AspNet.SignalR.Hubs;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Common
{
    public class PostParticipantFieldNotificationHandler : IPostInsuredFieldChangedNotification
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;

        public PostParticipantFieldNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        public async Task ExecuteNotification(IHub hub, NotificationParam notification,
            CaseSummarySection caseSummaryRefreshLevel = CaseSummarySection.None, List<ValidationMessage> adjustmentMessages = null)
        {
            // Without an injected operations handler, the call completes without doing anything
            // and the notification is not touched.
            if (_postNotificationOperationsHandler != null)
            {
                // The flag is set before delegation so the delegated handler sees it.
                notification.ForceValidation = true;
                // The refresh level and adjustment messages pass through as given, defaulting to
                // None and null, while afficherModale is always false.
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, afficherModale: false, caseSummaryRefreshLevel: caseSummaryRefreshLevel, adjustmentMessages: adjustmentMessages);
            }
        }
    }
}
