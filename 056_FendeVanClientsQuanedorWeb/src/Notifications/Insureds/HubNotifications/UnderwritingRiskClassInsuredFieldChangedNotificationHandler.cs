/*
 * Handles a change to an insured's underwriting risk class by handing everything to the shared
 * insured post-change handler, which is asked to refresh the premium detail section. It sends
 * nothing to the client on its own.
 */
using FendeVan.Core.Models;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Engines.Notifications;
using Microsoft.AspNet.SignalR.Hubs;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Insureds.HubNotifications
{
    public class UnderwritingRiskClassInsuredFieldChangedNotificationHandler : IHubNotification<Insured>
    {
        private readonly IPostInsuredFieldChangedNotification _postInsuredFieldChangedNotificationHandler;
        

        public UnderwritingRiskClassInsuredFieldChangedNotificationHandler(
            IPostInsuredFieldChangedNotification postInsuredFieldChangedNotificationHandler)
        {
            _postInsuredFieldChangedNotificationHandler = postInsuredFieldChangedNotificationHandler;
        }

        /// <summary>
        /// If no post handler was injected, the method completes without doing anything.
        /// </summary>
        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            if (_postInsuredFieldChangedNotificationHandler != null)
            {
                await _postInsuredFieldChangedNotificationHandler.ExecuteNotification(hub, notification, CaseSummarySection.DetailPrime, null);
            }
        }
    }
}
