/*
 * Pushes a changed protection coverage amount to the single client connection that raised the
 * notification, through SignalR client calls. It reads the participation's first policy and that
 * policy's first coverage, clears the summary messages tied to that coverage, then sends the
 * coverage amount, the supplement and their sum to the page. Finally it runs the optional
 * post-notification operations over all summary sections.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Core.Engines.Notifications;
using System.Linq;
using Microsoft.AspNet.SignalR.Hubs;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Depot.HubNotifications
{
    public class MontantAssuranceProtectionFieldChangedNotificationHandler : IHubNotification<IPAParticipation>
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;

        public MontantAssuranceProtectionFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // Expects the notification object to be a participation whose first policy has a first
            // coverage of the extended coverage type; First throws on an empty sequence and the
            // cast throws on any other type.
            var protection = (IPACoverageEx)((IPAParticipation)notification.NotificationObject).IPAPolicyEx.First().Coverages.First();

            // The prefix joins the entity type name and the coverage id, e.g. coverage 42 gives
            // "IPACoverageEx_42", so removal by prefix clears only that coverage's summary
            // messages.
            var msgId = $"{nameof(IPAEntityType.IPACoverageEx)}_{protection.CoverageId}";
            hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(msgId);

            // Only the first case transaction is read, and the int cast truncates toward zero,
            // e.g. 1250.75 becomes 1250.
            var montantProtection = (int) protection.CaseTransactions.First().Amount;

            var montantSupp = (int) ((IPAParticipation) notification.NotificationObject).MontantSupplement;

            hub.Clients.Client(notification.ConnectionId).SetFieldValueForParticipation(nameof(IPAParticipation.MontantSupplement), montantSupp);

            hub.Clients.Client(notification.ConnectionId)
                .SetFieldValueForCoverage(protection.CoverageId, "Montant", montantProtection);

            hub.Clients.Client(notification.ConnectionId).SetFieldValueForParticipation("Montant", montantProtection);

            // The total is summed from the truncated values, e.g. 1250 + 300 = 1550.
            hub.Clients.Client(notification.ConnectionId).SetFieldValueForParticipation("MontantTotalAssurance", montantProtection + montantSupp);
            // Without an injected handler the post-notification step is skipped.
            if (_postNotificationOperationsHandler != null)
            {
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All);
            }
        }

    }

}
