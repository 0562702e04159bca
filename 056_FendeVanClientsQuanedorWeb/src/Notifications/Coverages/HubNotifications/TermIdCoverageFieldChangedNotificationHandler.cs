/*
 * Reacts to a coverage notification by sending updated UI state to the SignalR client that raised
 * it. It casts the notification object to a coverage and clears that client's summary messages for
 * the coverage. Unless the policy has one particular product code, it refreshes option visibility,
 * insureds, protection-type dropdowns and the amount field through injected helpers. Applicable
 * coverage options are refreshed for every product. Post-notification operations then run last,
 * with validation forced.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using Microsoft.AspNet.SignalR.Hubs;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications.Helpers;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications
{
    /// <summary>
    /// Its collaborators arrive through the constructor, and it keeps no state between calls.
    /// </summary>
    public class TermIdCoverageFieldChangedNotificationHandler : IHubNotification<Coverage>
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly IRefreshInsuredNotificationHandlerHelper _refreshInsuredNotificationHandlerHelper;
        private readonly IRefreshCoverageNotificationHandlerHelper _refreshCoverageNotificationHandlerHelper;
        private readonly IOptionsHelper _optionsHelper;

        public TermIdCoverageFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler, IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper, IRefreshCoverageNotificationHandlerHelper refreshCoverageNotificationHandlerHelper, IOptionsHelper optionsHelper)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            _refreshInsuredNotificationHandlerHelper = refreshInsuredNotificationHandlerHelper;
            _refreshCoverageNotificationHandlerHelper = refreshCoverageNotificationHandlerHelper;
            _optionsHelper = optionsHelper;
        }
        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            var coverageEntity = (IPACoverageEx)notification.NotificationObject;
            // For the excluded product code the id part is empty, so the prefix becomes just the
            // entity type followed by an underscore.
            var coverageId = coverageEntity.Policy.PolicyProductCode != "1037400004" ? coverageEntity.CoverageId.ToString() : string.Empty;
            var msgId = $"{IPAEntityType.Coverage}_{coverageId}";
            hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(msgId);           

            if (coverageEntity.Policy.PolicyProductCode != "1037400004")
            {
                await _optionsHelper.RafraichirVisibiliteOptions(hub, coverageEntity);
                await _refreshCoverageNotificationHandlerHelper.RefreshInsuredsForCoverage(coverageEntity, notification, hub);
                await _refreshCoverageNotificationHandlerHelper.RefreshTypeProtectionDropdowns(coverageEntity, notification, hub);

                // Uses the first case transaction's amount, so at least one transaction must
                // exist, or First throws InvalidOperationException.
                hub.Clients.Client(notification.ConnectionId).SetFieldValueForCoverage(notification.EntityId, "Montant", coverageEntity.CaseTransactions.First().Amount);
            }

            // Runs outside the product check, so options refresh for every product.
            await _refreshInsuredNotificationHandlerHelper.RefreshApplicableCovOptions(coverageEntity.Policy, hub, coverageEntity.PolicyId);

            // Post-notification operations are optional; when absent, the handler ends after the
            // refreshes.
            if (_postNotificationOperationsHandler != null)
            {
                // Set on the shared notification object before it is handed to the post
                // operations.
                notification.ForceValidation = true;
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.DetailPrime);
            }
        }
    }
}
