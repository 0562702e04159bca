/*
 * Refreshes the insured's full-name display and syncs the last-name field over SignalR after the
 * last name changes. The shared refresh helper runs first with the NomComplet information key. If
 * adjustment messages exist, the last-name field is then overwritten with the entity's stored last
 * name; otherwise the empty-last-name summary message is removed. The shared post-change handler
 * runs last, with no case summary section.
 */
using System.Linq;
using System.Threading.Tasks;
using UIEnums = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using Microsoft.AspNet.SignalR.Hubs;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Insureds.HubNotifications
{
    public class NomInsuredFieldChangedNotificationHandler : IHubNotification<Insured>
    {
        private readonly IRefreshInsuredNotificationHandlerHelper _refreshInsuredNotificationHandlerHelper;
        private readonly IPostInsuredFieldChangedNotification _postInsuredFieldChangedNotificationHandler;

        public NomInsuredFieldChangedNotificationHandler(
            IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper,
            IPostInsuredFieldChangedNotification postInsuredFieldChangedNotificationHandler
        )
        {
            _refreshInsuredNotificationHandlerHelper = refreshInsuredNotificationHandlerHelper;
            _postInsuredFieldChangedNotificationHandler = postInsuredFieldChangedNotificationHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // Awaited so the full-name refresh completes before any field update; the cast throws
            // InvalidCastException if the object is not an Insured.
            await _refreshInsuredNotificationHandlerHelper.RefreshInsuredInformation((Insured)notification.NotificationObject,
                                                                                 UIEnums.ClientInformation.NomComplet,
                                                                                 notification.ConnectionId, hub);

            if (notification.AdjustmentMessages.Any())
            {
                // An adjustment means the stored last name may differ from the client's input, so
                // the entity's value is pushed back to the field.
                hub.Clients.Client(notification.ConnectionId)
                   .SetFieldValueForClient(notification.EntityId, "_Nom", ((Insured)notification.NotificationObject).Participant.LastName);
            }
            else
            {
                // This removes the exact key Insured_{id}_AdjustLastNameCannotBeEmpty, not a
                // prefix. With no adjustments the empty-name warning no longer applies.
                hub.Clients.Client(notification.ConnectionId)
                   .RetirerMessageSommaire($"{UIEnums.PlanDesignEntity.Insured}_{notification.EntityId}_{"AdjustLastNameCannotBeEmpty"}");
            }

            if (null != _postInsuredFieldChangedNotificationHandler)
            {
                // None is passed because a name change needs no case summary section targeted; the
                // step is skipped if no handler was injected.
                await _postInsuredFieldChangedNotificationHandler.ExecuteNotification(hub, notification, UIEnums.CaseSummarySection.None);
            }
        }
    }
}
