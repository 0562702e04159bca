/*
 * Handles a RegroupementOption coverage field change by only forwarding the notification to the
 * post-notification operations, passing false and the DetailPrime summary section. It does nothing
 * when that handler is null and sends no messages to the client itself.
 */
using Microsoft.AspNet.SignalR.Hubs;
using System;
using System.Threading.Tasks;


using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

using FendeVan.Clients.Quanedor.Web.Notifications.Common;

using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;

using UIEnums = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using CaseSummarySection = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums.CaseSummarySection;


namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications
{
    /// <summary>
    /// Replacement du __RegroupementOption Field Changed__ (CM_5)
    /// </summary>
    public class RegroupementOptionFieldChangedNotificationHandler : IHubNotification<Coverage>
    {
        private readonly IPostNotificationOperations postNotificationOperationsHandler;

        /// <summary>
        /// The handler is stored as given; null is accepted and checked at each call.
        /// </summary>
        public RegroupementOptionFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler)
        {
            this.postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // These are the same arguments that OptionMontantFieldChangedNotificationHandler and
            // PeriodeAttenteNotificationHandler pass. Exceptions from the awaited task propagate
            // to the caller.
            if (postNotificationOperationsHandler != null)
            {
                await postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.DetailPrime).ConfigureAwait(false);
            }
        }
    }
}
