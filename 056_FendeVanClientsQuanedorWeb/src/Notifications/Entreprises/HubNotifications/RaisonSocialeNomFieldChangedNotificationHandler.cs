/*
 * Reacts to a change of an enterprise's RaisonSocialeNom. It first refreshes the enterprise
 * information block on the calling client. It then either pushes the model's value back into the
 * field or clears the matching "cannot be empty" summary message. Finally it runs the shared
 * post-change handler for all summary sections. The refresh is awaited before any other client
 * call is sent.
 */
using Microsoft.AspNet.SignalR.Hubs;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Core.Engines.Notifications;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Entreprises.HubNotifications
{
    
    public class RaisonSocialeNomFieldChangedNotificationHandler : IHubNotification<IPAEntreprise>
    {
        private readonly IRefreshEntrepriseNotificationHandlerHelper _refreshEntrepriseNotificationHandlerHelper;
        private readonly IPostEntrepriseFieldChangedNotification _postEntrepriseFieldChangedNotificationHandler;

        public RaisonSocialeNomFieldChangedNotificationHandler(IRefreshEntrepriseNotificationHandlerHelper refreshInsuredNotificationHandlerHelper,
                                                       IPostEntrepriseFieldChangedNotification postEntrepriseFieldChangedNotificationHandler)
        {
            _refreshEntrepriseNotificationHandlerHelper = refreshInsuredNotificationHandlerHelper;
            _postEntrepriseFieldChangedNotificationHandler = postEntrepriseFieldChangedNotificationHandler;
        }

        /// <summary>
        /// NotificationObject must be an IPAEntreprise, or the casts throw. AdjustmentMessages must
        /// not be null, because Any() is called on it.
        /// </summary>
        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            await _refreshEntrepriseNotificationHandlerHelper.RefreshEntrepriseInformation(
                                   (IPAEntreprise)notification.NotificationObject,
                                   EntrepriseInformation.RaisonSocialeNom,
                                   notification.ConnectionId,
                                   hub);

            // When adjustment messages exist, the model's IPA_RaisonSocialeNom is sent back into
            // the "_RaisonSocialeNom" field; otherwise only the empty-name message is removed.
            if (notification.AdjustmentMessages.Any())
            {
                hub.Clients.Client(notification.ConnectionId).SetFieldValueForEntreprise(notification.EntityId, "_RaisonSocialeNom", ((IPAEntreprise)notification.NotificationObject).IPA_RaisonSocialeNom);
            }
            else
            {
                // Key example: EntityId 7 gives
                // "None_7_AdjustEntrepriseRaisonSocialeCannotBeEmpty".
                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaire(string.Format("{0}_{1}_{2}", PlanDesignEntity.None, notification.EntityId, "AdjustEntrepriseRaisonSocialeCannotBeEmpty"));
            }

            // Skipped when no post handler was injected. CaseSummarySection.All asks it to cover
            // every summary section.
            if (_postEntrepriseFieldChangedNotificationHandler != null)
            {
                await _postEntrepriseFieldChangedNotificationHandler.ExecuteNotification(hub, notification, CaseSummarySection.All, null);
            }
        }
    }
}
