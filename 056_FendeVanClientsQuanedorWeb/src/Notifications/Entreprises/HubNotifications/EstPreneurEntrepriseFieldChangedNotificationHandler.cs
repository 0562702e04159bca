/*
 * Handles a change to an enterprise's EstPreneur field by clearing related summary messages on the
 * calling client, then running the shared post-change operations for the premium summary section.
 * Both steps depend on the injected IPostNotificationOperations. If that dependency is null, the
 * method does nothing. Every message goes only to the connection that raised the notification.
 */
using Microsoft.AspNet.SignalR.Hubs;
using System.Threading.Tasks;
using IPAEntreprise = FendeVan.Clients.Quanedor.Core.Models.IPAEntreprise;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Core.Engines.Notifications;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Entreprises.HubNotifications
{
    public class EstPreneurEntrepriseFieldChangedNotificationHandler : IHubNotification<IPAEntreprise>
    {
        private readonly IRefreshEntrepriseNotificationHandlerHelper refreshPersonneMoraleNotificationHandlerHelper;
        private readonly IPostEntrepriseFieldChangedNotification postPersonneMoraleFieldChangedNotificationHandler;
        private readonly IPostNotificationOperations postNotificationOperationsHandler;
        public EstPreneurEntrepriseFieldChangedNotificationHandler(IRefreshEntrepriseNotificationHandlerHelper refreshInsuredNotificationHandlerHelper,
                                                       IPostEntrepriseFieldChangedNotification postPersonneMoraleFieldChangedNotificationHandler, IPostNotificationOperations postNotificationOperationsHandler)
        {
            refreshPersonneMoraleNotificationHandlerHelper = refreshInsuredNotificationHandlerHelper;
            this.postPersonneMoraleFieldChangedNotificationHandler = postPersonneMoraleFieldChangedNotificationHandler;
            this.postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        /// <summary>
        /// Nothing runs unless postNotificationOperationsHandler was supplied, and the message
        /// removal and the follow-up share that one guard.
        /// </summary>
        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            if (postNotificationOperationsHandler != null)
            {
                // The key joins entity type, policy id and a fixed suffix with underscores; for
                // example, PolicyId 42 gives "Policy_42_PolicyHasM". It is keyed on PolicyId, not
                // EntityId. This is a dynamic SignalR client call, so the method name must match
                // the client-side function.
                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(string.Format("{0}_{1}_{2}", IPAEntityType.Policy, notification.PolicyId, "PolicyHasM"));
                // The shared operation is told to refresh the SommairePrime section, with false
                // and null passed as they are.
                await postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.SommairePrime, null);
            }

        }

    }
}
