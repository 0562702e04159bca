/*
 * When a coverage's Duree field changes, clears the client's summary messages tied to that
 * coverage, pushes the new duration back into the field, then hands the notification to the shared
 * post-notification operations with validation forced. Every client call goes only to the
 * connection that raised the notification, through SignalR's dynamic client proxy.
 */
using Microsoft.AspNet.SignalR.Hubs;
using System;
using System.Threading.Tasks;

using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications
{
    /// <summary>
    /// Replacement du __Duree Field Changed__ (CM_17)
    /// </summary>
    public class DureeCoverageFieldChangedNotificationHandler : IHubNotification<Coverage>
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;

        public DureeCoverageFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // The notification object must be a Coverage, or this cast throws
            // InvalidCastException.
            var coverageEntity = (Coverage)notification.NotificationObject;

            // Enum values format by name, so a CoverageId of 42 gives the prefix Protection_42.
            var msgId = String.Format("{0}_{1}", IPAEntityType.Protection, coverageEntity.CoverageId);

            hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(msgId);
            hub.Clients.Client(notification.ConnectionId).SetFieldValueForCoverage(notification.EntityId, "Duree", coverageEntity.CoverageDuration);

            // With no post handler, ForceValidation is never set and no validation runs.
            if (_postNotificationOperationsHandler != null)
            {
                //Ajout de la validation pour le type de protection Déficience sévère, sans cette instruction,
                // le message d'erreur n'était pas ajouter au résumé d'avenant
                notification.ForceValidation = true;

                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification)
                    .ConfigureAwait(false);
            }
        }

    }
}
