/*
 * Pushes recalculated amounts to the one client connection that changed the supplement duration
 * code. The supplement amount and the first coverage's first transaction amount are sent as ints.
 * Then an injected post-notification handler, when present, refreshes every case summary section.
 */
using System;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using Microsoft.AspNet.SignalR.Hubs;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Depot.HubNotifications
{
    public class CodeDureeSupplementFieldChangedNotificationHandler : IHubNotification<IPAParticipation>
    {
        private readonly Notifications.Common.IPostNotificationOperations _postNotificationOperationsHandler;

        public CodeDureeSupplementFieldChangedNotificationHandler(Notifications.Common.IPostNotificationOperations postNotificationOperationsHandler)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            var participation = (IPAParticipation)notification.NotificationObject;
            // Needs at least one policy and one coverage: First throws InvalidOperationException
            // on an empty sequence, and the cast fails for a coverage that is not IPACoverageEx.
            var protection = (IPACoverageEx)participation.IPAPolicyEx.First().Coverages.First();
            var montantProtection = (int)protection.CaseTransactions.First().Amount.Value;
            var montantSupp = (int)((IPAParticipation)notification.NotificationObject).MontantSupplement.Value;

            hub.Clients.Client(notification.ConnectionId).SetFieldValueForParticipation("MontantSupplement", montantSupp);
            // The one coverage amount fills both the coverage's and the participation's Montant
            // field, so the two displays agree.
            hub.Clients.Client(notification.ConnectionId).SetFieldValueForCoverage(protection.CoverageId, "Montant", montantProtection);
            hub.Clients.Client(notification.ConnectionId).SetFieldValueForParticipation("Montant", montantProtection);

            if (_postNotificationOperationsHandler != null)
            {
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, Infrastructure.Types.UIEnums.CaseSummarySection.All);
            }
        }
    }
}
