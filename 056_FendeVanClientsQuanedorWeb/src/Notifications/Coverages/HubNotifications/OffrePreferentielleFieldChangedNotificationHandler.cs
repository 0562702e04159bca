/*
 * Reacts to a change of the preferential-offer field by reading the validation messages already on
 * the notification. With none, it clears the coverage's PreferentialOfferIsValid summary message;
 * with any warning, it resets the Montant field to the first case transaction's amount. The two
 * branches exclude each other, and a list holding only non-warning messages triggers neither. The
 * post-notification operations then run whenever that handler is present.
 */
using Microsoft.AspNet.SignalR.Hubs;
using System;
using System.Linq;
using System.Threading.Tasks;

using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications
{
    /// <summary>
    /// Replacement du __OffrePreferentielle Field Changed__ (CM_41)
    /// </summary>
    public class OffrePreferentielleFieldChangedNotificationHandler : IHubNotification<Coverage>
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;

        public OffrePreferentielleFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // Validation effectueee?
            if (!notification.AdjustmentMessages.Any())
            {
                // The object must implement IPACoverageEx, or this cast throws.
                var protection = (IPACoverageEx)notification.NotificationObject;

                // For CoverageId 42 this gives Protection_42_PreferentialOfferIsValid.
                var msgId = String.Format("{0}_{1}_{2}", IPAEntityType.Protection, protection.CoverageId, "PreferentialOfferIsValid");

                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(msgId);
            }

            // Message de validation generee?
            if (notification.AdjustmentMessages.Any(n => n.Type == ValidationMessageType.Warning))
            {
                var coverageEntity = (IPACoverageEx)notification.NotificationObject;

                // First throws if CaseTransactions is empty, so a warning is expected to come with
                // at least one transaction.
                hub.Clients.Client(notification.ConnectionId).SetFieldValueForCoverage(notification.EntityId, "Montant", coverageEntity.CaseTransactions.First().Amount);
            }

            if (_postNotificationOperationsHandler != null)
            {
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification)
                    .ConfigureAwait(false);
            }
        }
    }
}
