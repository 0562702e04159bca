/*
 * Reacts to a change of an insured's first name (Prenom). It refreshes the client's full-name
 * information on the calling connection. It then either writes the participant's FirstName back
 * into the "_Prenom" field or removes the matching "cannot be empty" summary message. Last, it
 * runs the shared insured post-change handler without requesting any summary section. The flow
 * mirrors the enterprise name handler, with Insured in place of IPAEntreprise.
 */
using FendeVan.Core.Models;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Core.Engines.Notifications;
using Microsoft.AspNet.SignalR.Hubs;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Insureds.HubNotifications
{
    public class PrenomInsuredFieldChangedNotificationHandler : IHubNotification<Insured>
    {
        private readonly IRefreshInsuredNotificationHandlerHelper _refreshInsuredNotificationHandlerHelper;
        private readonly IPostInsuredFieldChangedNotification _postInsuredFieldChangedNotificationHandler;

        public PrenomInsuredFieldChangedNotificationHandler(IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper,
                                                       IPostInsuredFieldChangedNotification postInsuredFieldChangedNotificationHandler)
        {
            _refreshInsuredNotificationHandlerHelper = refreshInsuredNotificationHandlerHelper;
            _postInsuredFieldChangedNotificationHandler = postInsuredFieldChangedNotificationHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // A first-name change refreshes ClientInformation.NomComplet, and this is awaited
            // before the other client calls.
            await _refreshInsuredNotificationHandlerHelper.RefreshInsuredInformation(
                                   (Insured)notification.NotificationObject,
                                   ClientInformation.NomComplet,
                                   notification.ConnectionId,
                                   hub);

            // AdjustmentMessages must not be null. With any entries present, the model's
            // Participant.FirstName is pushed back to the client.
            if (notification.AdjustmentMessages.Any())
            {
                hub.Clients.Client(notification.ConnectionId).SetFieldValueForClient(notification.EntityId, "_Prenom", ((Insured)notification.NotificationObject).Participant.FirstName);
            }
            else
            {
                // Key example: EntityId 12 gives "Insured_12_AdjustFirstNameCannotBeEmpty".
                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaire(string.Format("{0}_{1}_{2}", PlanDesignEntity.Insured, notification.EntityId, "AdjustFirstNameCannotBeEmpty"));
            }

            if (_postInsuredFieldChangedNotificationHandler != null)
            {
                // With CaseSummarySection.None, the post handler runs but no summary section is
                // requested.
                await _postInsuredFieldChangedNotificationHandler.ExecuteNotification(hub, notification, CaseSummarySection.None, null);
            }
        }
    }
}
