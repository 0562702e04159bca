/*
 * Forwards an underwriting risk class change on an insured coverage straight to the shared
 * insured-field post-processing, with no summary section selected.
 */
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using Microsoft.AspNet.SignalR.Hubs;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications
{
    public class UnderwritingRiskClassInsuredCoverageFieldChangedNotificationHandler : IHubNotification<Coverage>
    {
        private readonly IPostInsuredFieldChangedNotification _postInsuredFieldChangedNotificationHandler;

        public UnderwritingRiskClassInsuredCoverageFieldChangedNotificationHandler(IPostInsuredFieldChangedNotification postInsuredFieldChangedNotificationHandler)
        {
            _postInsuredFieldChangedNotificationHandler = postInsuredFieldChangedNotificationHandler;
        }

        /// <summary>
        /// Unlike the EstTransformation handler, this one clears no summary messages and never
        /// casts or reads the notification object. With no post handler injected, the method does
        /// nothing.
        /// </summary>
        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            if (_postInsuredFieldChangedNotificationHandler != null)
            {
                await _postInsuredFieldChangedNotificationHandler.ExecuteNotification(hub, notification, CaseSummarySection.None);
            }
        }
    }
}
