/*
 * Reacts to a participation change by reading the first coverage of the first policy and the
 * participation's supplement, then pushing the supplement, the coverage amount, the participation
 * amount and their sum to the single client connection that raised the notification. After that, a
 * shared follow-up step runs for all case summary sections if one was injected.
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
    public class IndicateurMontantAssuranceSupplementaireMaxFieldChangedNotificationHandler : IHubNotification<IPAParticipation> {
		private readonly IPostNotificationOperations _postNotificationOperationsHandler;
		public IndicateurMontantAssuranceSupplementaireMaxFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler) {
			_postNotificationOperationsHandler = postNotificationOperationsHandler;
		}

		public async Task ExecuteNotification(NotificationParam notification, IHub hub) {
			// First() throws if the participation has no policy or the policy has no coverage, and
			// the cast throws if that coverage is not an IPACoverageEx.
			var protection = (IPACoverageEx)((IPAParticipation)notification.NotificationObject).IPAPolicyEx.First().Coverages.First();

			// Only the first case transaction supplies the coverage amount; if the amounts carry
			// fractions, the int casts drop them.
			var montantProtection = (int)protection.CaseTransactions.First().Amount.Value;
			var montantSupp = (int)((IPAParticipation)notification.NotificationObject).MontantSupplement.Value;

			// Unlike the plain supplement-amount handler, this one also writes the supplement back
			// into its own participation field.
			hub.Clients.Client(notification.ConnectionId).SetFieldValueForParticipation("MontantSupplement", montantSupp);

			hub.Clients.Client(notification.ConnectionId).SetFieldValueForCoverage(protection.CoverageId, "Montant", montantProtection);

			hub.Clients.Client(notification.ConnectionId).SetFieldValueForParticipation("Montant", montantProtection);
			// The total is the int sum, e.g. a coverage of 10000 plus a supplement of 2500 sends
			// 12500.
			hub.Clients.Client(notification.ConnectionId).SetFieldValueForParticipation("MontantTotalAssurance", montantProtection + montantSupp);
			
			// The constructor accepts null, and in that case the follow-up summary step is
			// skipped.
			if (_postNotificationOperationsHandler != null) {
				await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All);
			}
		}
	}
}
