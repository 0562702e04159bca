/*
 * Refreshes the insured amounts on the calling client after the supplementary amount changes. The
 * coverage amount comes from the first transaction of the first coverage of the first policy and
 * is added to the participation's supplement. The coverage field, the participation amount and the
 * total are pushed, and then the optional shared post-notification step runs.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Clients.Quanedor.Core.Models;
using Microsoft.AspNet.SignalR.Hubs;
using System;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Depot.HubNotifications {
    public class MontantAssuranceSupplementaireFieldChangedNotificationHandler : IHubNotification<IPAParticipation> {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        public MontantAssuranceSupplementaireFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler) {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub) {
            // First() throws on an empty policy or coverage list, and the cast throws if the
            // coverage is not an IPACoverageEx.
            var protection = (IPACoverageEx)((IPAParticipation)notification.NotificationObject).IPAPolicyEx.First().Coverages.First();

            var montantProtection = (int)protection.CaseTransactions.First().Amount.Value;
            var montantSupp = (int)((IPAParticipation)notification.NotificationObject).MontantSupplement.Value;

            // The supplement field itself is not echoed here, because the client presumably
            // already holds the value that was typed; only the derived amounts are refreshed.
            hub.Clients.Client(notification.ConnectionId).SetFieldValueForCoverage(protection.CoverageId, "Montant", montantProtection);

            hub.Clients.Client(notification.ConnectionId).SetFieldValueForParticipation("Montant", montantProtection);
            // The total is the int sum, e.g. a coverage of 8000 plus a supplement of 1500 sends
            // 9500.
            hub.Clients.Client(notification.ConnectionId).SetFieldValueForParticipation("MontantTotalAssurance", montantProtection + montantSupp);

            // This step is skipped when no post-notification handler was injected.
            if (_postNotificationOperationsHandler != null) {
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All);
            }
        }
    }
}
