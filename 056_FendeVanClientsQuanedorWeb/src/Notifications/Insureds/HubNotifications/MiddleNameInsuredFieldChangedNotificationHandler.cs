/*
 * Reacts to a change in an insured's middle name by having the refresh helper resend the insured's
 * full-name client information to the connection that raised the notification. It then runs the
 * optional post-change step. The refresh is awaited first, so the post step only starts once it
 * has finished.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Core.Engines.Notifications;
using Microsoft.AspNet.SignalR.Hubs;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Insureds.HubNotifications
{
    public class MiddleNameInsuredFieldChangedNotificationHandler : IHubNotification<Insured>
    {
        private readonly IRefreshInsuredNotificationHandlerHelper _refreshInsuredNotificationHandlerHelper;
        private readonly IPostInsuredFieldChangedNotification _postInsuredFieldChangedNotificationHandler;

        public MiddleNameInsuredFieldChangedNotificationHandler(IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper, IPostInsuredFieldChangedNotification postInsuredFieldChangedNotificationHandler)
        {
            _refreshInsuredNotificationHandlerHelper = refreshInsuredNotificationHandlerHelper;
            _postInsuredFieldChangedNotificationHandler = postInsuredFieldChangedNotificationHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // NotificationObject must be an Insured, or the cast throws InvalidCastException.
            await _refreshInsuredNotificationHandlerHelper.RefreshInsuredInformation((Insured)notification.NotificationObject, ClientInformation.NomComplet, notification.ConnectionId, hub);
            // The post-change handler is optional; when none was injected, only the refresh runs.
            // It is given CaseSummarySection.None, whereas the owner handler passes All.
            if (_postInsuredFieldChangedNotificationHandler != null)
            {
                await _postInsuredFieldChangedNotificationHandler.ExecuteNotification(hub, notification, CaseSummarySection.None);
            }
        }
    }
}
