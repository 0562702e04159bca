/*
 * Reacts to an EstTransformation change on a coverage. It clears the summary messages for that
 * coverage on the originating client, then hands the notification to the shared insured-field
 * post-processing with no case-summary section selected.
 */
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using Microsoft.AspNet.SignalR.Hubs;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications
{
    public class EstTransformationFieldChangedNotificationHandler : IHubNotification<Coverage>
    {
        private readonly IPostInsuredFieldChangedNotification _postInsuredFieldChangedNotificationHandler;

        public EstTransformationFieldChangedNotificationHandler(IPostInsuredFieldChangedNotification postInsuredFieldChangedNotificationHandler)
        {
            _postInsuredFieldChangedNotificationHandler = postInsuredFieldChangedNotificationHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            var coverageEntity = (Coverage)notification.NotificationObject;
            var msgId = string.Format("{0}_{1}", IPAEntityType.Coverage, coverageEntity.CoverageId);
            // The id uses the same format as the other coverage handlers: the entity type, an
            // underscore, then the coverage id. Only this coverage's messages are targeted.
            hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(msgId);

            // When no post handler was injected this step is skipped, and the message clearing
            // above is the only effect.
            if (_postInsuredFieldChangedNotificationHandler != null)
            {
                await _postInsuredFieldChangedNotificationHandler.ExecuteNotification(hub, notification, CaseSummarySection.None);
            }
        }
    }
}
