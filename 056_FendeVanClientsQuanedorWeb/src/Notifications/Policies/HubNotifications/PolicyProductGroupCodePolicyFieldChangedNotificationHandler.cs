/*
 * Handles a product-group change on a policy in two awaited steps. First it refreshes the
 * applicable coverage options for the policy's id through the insured helper. Then it runs the
 * shared post-notification pipeline over all summary sections. The order keeps the option refresh
 * finished before the pipeline starts.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Repositories.Services;
using Microsoft.AspNet.SignalR.Hubs;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Policies.HubNotifications
{
    public class PolicyProductGroupCodePolicyFieldChangedNotificationHandler : IHubNotification<Policy>
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        /// <summary>
        /// Unlike the pipeline handler, this helper is used without a null check, so it must always
        /// be supplied or ExecuteNotification throws NullReferenceException.
        /// </summary>
        private readonly IRefreshInsuredNotificationHandlerHelper _refreshInsuredNotificationHandlerHelper;

        public PolicyProductGroupCodePolicyFieldChangedNotificationHandler(IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper, IPostNotificationOperations postNotificationOperationsHandler)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            _refreshInsuredNotificationHandlerHelper = refreshInsuredNotificationHandlerHelper;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub) {
            // Passes null as the first argument and identifies the policy only through
            // notification.PolicyId; it is awaited, so an exception here also prevents the
            // pipeline call.
            await _refreshInsuredNotificationHandlerHelper.RefreshApplicableCovOptions(null, hub, notification.PolicyId);
            if (_postNotificationOperationsHandler != null)
            {
                // ForceValidation is not set here, so validation behaviour depends on the value
                // carried in by the notification.
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All);
            }
        }
    }
}
