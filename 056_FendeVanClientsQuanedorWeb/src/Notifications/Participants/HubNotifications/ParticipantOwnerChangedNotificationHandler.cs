/*
 * Handles a change of a participant's owner in two steps. It first tells the originating client to
 * drop every summary message whose id starts with the owner prefix for the policy. It then runs
 * the shared post-notification operations over all case-summary sections.
 */
using System.Threading.Tasks;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using Microsoft.AspNet.SignalR.Hubs;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using BW = FendeVan.Clients.Quanedor.Web.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Participants.HubNotifications
{
	public class ParticipantOwnerChangedNotificationHandler: IHubNotification<Participant>
	{
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection protectionWorkFlow;

        public ParticipantOwnerChangedNotificationHandler(
            IPostNotificationOperations postNotificationOperationsHandler,
            VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection protectionWorkFlow)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            this.protectionWorkFlow = protectionWorkFlow;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
			// The enum name gives the prefix, so policy 42 yields "Owner_42" and clears all owner
			// messages for that policy at once.
			hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar($"{IPAEntityType.Owner}_{notification.PolicyId}");
        	// When no post-operations handler was injected, only the message removal happens.
        	if (_postNotificationOperationsHandler != null)
			{
				await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All);
			}
        }
    }
}
