/*
 * Reacts to a change in a coverage's solved amount. It first clears the summary messages under the
 * coverage's prefix. If validation produced a value-change adjustment, the stored amount is
 * written back into the client's "Montant" field. Otherwise the insureds and the applicable
 * coverage options are refreshed. The options panel is refreshed in both cases, and then, if a
 * handler exists, the post-notification operations run with the premium-detail section. Each step
 * is awaited before the next starts.
 */
using Common.Logging;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Core;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Validation.Common;
using Microsoft.AspNet.SignalR.Hubs;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications
{
    public class SolvedAmountCoverageFieldChangedNotificationHandler : IHubNotification<Coverage>
    {
        private readonly Helpers.IOptionsHelper _optionsHelper;
        private readonly IPostNotificationOperations postNotificationOperationsHandler;

        private readonly Notifications.Common.Helpers.IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper;
        private readonly Notifications.Common.Helpers.IRefreshCoverageNotificationHandlerHelper refreshCoverageNotificationHandlerHelper;

        public SolvedAmountCoverageFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler,
                                                                   Notifications.Common.Helpers.IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper,
                                                                   Notifications.Common.Helpers.IRefreshCoverageNotificationHandlerHelper refreshCoverageNotificationHandlerHelper,
                                                         Helpers.IOptionsHelper optionsHelper)
        {
            this.postNotificationOperationsHandler = postNotificationOperationsHandler;
            this.refreshInsuredNotificationHandlerHelper = refreshInsuredNotificationHandlerHelper;
            this.refreshCoverageNotificationHandlerHelper = refreshCoverageNotificationHandlerHelper;
            _optionsHelper = optionsHelper;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // Throws if the notification object is not an IPACoverageEx.
            var coverageEntity = (IPACoverageEx)notification.NotificationObject;
            // Coverage 12 gives "Protection_12", with no trailing underscore, unlike the prefix
            // Notification builds.
            string msgId = string.Format("{0}_{1}", IPAEntityType.Protection, coverageEntity.CoverageId);
            hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(msgId);

            // A value-change adjustment means the entered amount was altered during validation, so
            // the field is reset instead of refreshing related data.
            if (notification.AdjustmentMessages.Any(n => n.Type == ValidationMessageType.ValueChange))
            {
                // Uses the first case transaction's amount, so at least one transaction must exist
                // or First() throws.
                hub.Clients.Client(notification.ConnectionId).SetFieldValueForCoverage(notification.EntityId, "Montant", coverageEntity.CaseTransactions.First().Amount);
            }
            else
            {
                await refreshCoverageNotificationHandlerHelper.RefreshInsuredsForCoverage(coverageEntity, notification, hub);
                
                await refreshInsuredNotificationHandlerHelper.RefreshApplicableCovOptions(coverageEntity.Policy, hub, coverageEntity.PolicyId);
            }
            // Runs after either branch, so the options panel always reflects the new amount.
            await _optionsHelper.RafraichirVisibiliteOptions(hub, coverageEntity);

            if (postNotificationOperationsHandler != null)
            {
                // Passes CaseSummarySection.DetailPrime so the premium detail of the summary is
                // refreshed; no adjustment messages are passed.
                await postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.DetailPrime);
            }
        }
    }
}
