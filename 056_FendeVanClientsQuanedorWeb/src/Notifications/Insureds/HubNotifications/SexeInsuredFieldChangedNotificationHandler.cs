/*
 * After the insured's sex changes, runs the shared refresh helper with the Sexe information key
 * for the calling connection. If a post-change handler was injected, it then runs the shared
 * post-change step for the DetailPrime section. Unlike the name and birth-date handlers, it sends
 * no field values and removes no messages itself.
 */
using System.Threading.Tasks;
using UIEnums = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using Microsoft.AspNet.SignalR.Hubs;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Insureds.HubNotifications
{
    public class SexeInsuredFieldChangedNotificationHandler : IHubNotification<Insured>
    {
        private readonly IRefreshInsuredNotificationHandlerHelper _refreshInsuredNotificationHandlerHelper;
        private readonly IPostInsuredFieldChangedNotification _postInsuredFieldChangedNotificationHandler;

        public SexeInsuredFieldChangedNotificationHandler(
            IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper,
            IPostInsuredFieldChangedNotification postInsuredFieldChangedNotificationHandler
        )
        {
            _refreshInsuredNotificationHandlerHelper = refreshInsuredNotificationHandlerHelper;
            _postInsuredFieldChangedNotificationHandler = postInsuredFieldChangedNotificationHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // The cast throws InvalidCastException for a non-Insured object. The refresh is
            // awaited so it completes before the post-change step starts.
            await _refreshInsuredNotificationHandlerHelper.RefreshInsuredInformation((Insured)notification.NotificationObject,
                                                                                 UIEnums.ClientInformation.Sexe,
                                                                                 notification.ConnectionId, hub);

            if (null != _postInsuredFieldChangedNotificationHandler)
            {
                // DetailPrime is passed here, as in the birth-date handler, so this change reaches
                // that summary section.
                await _postInsuredFieldChangedNotificationHandler.ExecuteNotification(hub, notification, UIEnums.CaseSummarySection.DetailPrime);
            }
        }
    }
}
