/*
 * Handles a policy field change pushed over SignalR by rerunning the shared post-notification
 * pipeline with validation forced on, limited to the summary-and-detail section. Actions of type
 * ChangeRequestedReasonType are ignored entirely. Nothing is sent to the client directly here; all
 * client updates come from the pipeline call.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Repositories;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Validation.Common;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;
using Common.Logging;
using System;
using System.Threading.Tasks;
using FendeVan.Core.Models;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Policies.HubNotifications
{
    public class CalcResultsAreUpToDatePolicyFieldChangedNotificationHandler : IHubNotification<Policy>
    {
        /// <summary>
        /// Can be null: the handler checks it before use, so a missing dependency silently skips
        /// all work instead of throwing.
        /// </summary>
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly ILog _log = LogManager.GetLogger<CalcResultsAreUpToDatePolicyFieldChangedNotificationHandler>();
        
        public CalcResultsAreUpToDatePolicyFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
        }
        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // This return comes first, so for ChangeRequestedReasonType the notification is not
            // changed (ForceValidation stays as received) and the pipeline never runs.
            if (notification.ActionType == CommandActionType.ChangeRequestedReasonType) return;
            //Appel au helper
            if (_postNotificationOperationsHandler != null)
            {
                // Effectuer la même validation et les mêmes calculs que sur un événement
                // Reminder en mettant la variable de validation à true.
                notification.ForceValidation = true;
                // ForceValidation must be set before this call because the same notification
                // instance is what the pipeline receives; setting it afterwards would have no
                // effect on this run.
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.SommaireEtDetail);
            }
        }
    }
}
