/*
 * Reacts to a change of TauxImpot on an IPAParticipation. When the change came with adjustment
 * messages, the model's value is written back into the client field. Otherwise the matching
 * summary message is removed from the client. In both cases the shared post-notification
 * operations run afterwards when that dependency is present.
 */
using System;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Notifications;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using System.Linq;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Depot.HubNotifications
{
    public class TauxImpotFieldChangedNotificationHandler : IHubNotification<IPAParticipation>
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;

        public TauxImpotFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // A non-empty AdjustmentMessages sends the model's TauxImpot to the field named
            // FieldName; the cast throws if NotificationObject is not an IPAParticipation. The
            // removal key is built from the entity type, EntityId and a fixed suffix, so EntityId
            // 42 gives "Participation_42_AdjustParticipationTauxImpot".
            if (notification.AdjustmentMessages.Any())
                hub.Clients.Client(notification.ConnectionId).SetFieldValueForParticipation(notification.FieldName, ((IPAParticipation)notification.NotificationObject).TauxImpot);
            else //Retrait du message d'erreur puisque tout est correct
                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaire(string.Format("{0}_{1}_{2}", IPAEntityType.Participation, notification.EntityId, "AdjustParticipationTauxImpot"));

            // A null dependency skips this step; the field or message update above has already
            // been sent either way.
            if (_postNotificationOperationsHandler != null)
            {
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All, null);
            }
        }
    }
}
