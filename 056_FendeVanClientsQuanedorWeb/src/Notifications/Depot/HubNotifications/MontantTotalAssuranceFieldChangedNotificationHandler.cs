/*
 * Pushes the current supplement and coverage amounts to the client connection that changed the
 * total insured amount. Only the first coverage of the first policy and its first case transaction
 * are read. An optional post-notification handler then refreshes every case summary section.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using Microsoft.AspNet.SignalR.Hubs;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Depot.HubNotifications
{
    public class MontantTotalAssuranceFieldChangedNotificationHandler : IHubNotification<IPAParticipation>
    {
        private readonly Notifications.Common.IPostNotificationOperations _postNotificationOperationsHandler;

        public MontantTotalAssuranceFieldChangedNotificationHandler(Notifications.Common.IPostNotificationOperations postNotificationOperationsHandler)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // First throws InvalidOperationException when the participation has no policy or the
            // policy has no coverage.
            var protection = (IPACoverageEx)((IPAParticipation)notification.NotificationObject).IPAPolicyEx.First().Coverages.First();
            var montantProtection = (int)protection.CaseTransactions.First().Amount.Value;

            // Unlike the coverage amount, MontantSupplement is sent as held on the participation,
            // without conversion to int.
            hub.Clients.Client(notification.ConnectionId).SetFieldValueForParticipation("MontantSupplement", ((IPAParticipation)notification.NotificationObject).MontantSupplement);
            hub.Clients.Client(notification.ConnectionId).SetFieldValueForCoverage(protection.CoverageId, "Montant", montantProtection);
            // Same value as the coverage's Montant, so both fields show it.
            hub.Clients.Client(notification.ConnectionId).SetFieldValueForParticipation("Montant", montantProtection);

            if (_postNotificationOperationsHandler != null)
            {
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, Infrastructure.Types.UIEnums.CaseSummarySection.All);
            }
        }
    }
}
