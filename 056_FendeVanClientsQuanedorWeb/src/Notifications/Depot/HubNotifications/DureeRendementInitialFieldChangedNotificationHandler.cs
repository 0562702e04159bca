/*
 * Reacts to a change of the depot's initial yield duration field by answering the single SignalR
 * connection that sent it. When the notification carries adjustment messages, the model's
 * TauxRendementDuree is pushed back into that field. Otherwise two summary messages are removed,
 * and the savings service's default projection duration decides whether the final yield rate is
 * made available. In both cases the optional post-notification operations run last, over all
 * summary sections.
 */
using System.Linq;
using System.Threading.Tasks;

using Microsoft.AspNet.SignalR.Hubs;

using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Depot.HubNotifications
{
    public class DureeRendementInitialFieldChangedNotificationHandler : IHubNotification<IPAEpargne>
    {
        #region FIELDS
        /// <summary>
        /// May be null; ExecuteNotification then skips its closing post-notification step instead
        /// of failing.
        /// </summary>
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IEpargne _serviceEpargne;
        #endregion

        #region CONSTRUCTORS
        public DureeRendementInitialFieldChangedNotificationHandler(
            IPostNotificationOperations postNotificationOperationsHandler,
            VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IEpargne serviceEpargne)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            _serviceEpargne = serviceEpargne;
        }
        #endregion

        #region IHUBNOTIFICATIONHANDLER MEMBERS

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // Any() needs a non-null AdjustmentMessages; a null list throws here before any client
            // call is made.
            if (notification.AdjustmentMessages.Any())
            {
                // Sends the value held on the model, not the one the client typed, so the field
                // shows the model's figure.
                hub.Clients.Client(notification.ConnectionId).SetFieldValueForDepot(notification.FieldName, ((IPAEpargne)notification.NotificationObject).TauxRendementDuree);
            }
            else
            {
                // This key uses the notification's EntityId while the next uses the savings
                // object's IdEpargne, so messages stored under either id are cleared.
                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaire($"{IPAEntityType.Epargne}_{notification.EntityId}_AdjustDepotDureeRendement");
                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaire($"{IPAEntityType.Epargne}_{((IPAEpargne)notification.NotificationObject).IdEpargne}_DepotDureeRendement");
                
                // The default duration is asked for the whole policy, identified only by PolicyId.
                var reponseCalculDuree = _serviceEpargne.CalculerDureeProjectionParDefaut(new VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.CalculerDureeProjectionParDefautRequete
                {
                    PoliceId = notification.PolicyId
                });

                // True only when the entered value equals the default duration: a default of 10
                // with field value "10" gives true, "15" gives false. FieldValue must convert to
                // an int, or Convert.ToInt32 throws.
                hub.Clients.Client(notification.ConnectionId).GererDisponibiliteTauxRendementFinal(reponseCalculDuree.Donnees.Duree == System.Convert.ToInt32(notification.FieldValue));
            }

            if (_postNotificationOperationsHandler != null)
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All, null);
        }
        #endregion
    }
}
