/*
 * Routes the ShortBus participant field-changed notification to a field-specific hub handler. The
 * factory is asked for the IHubNotification<Participant> matching the changed field name and the
 * product group code fixed at construction. The notification is then mapped to a NotificationParam
 * with AutoMapper and executed against the plan-design hub.
 */
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Core.Workflows.Participants.Notifications;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Participants.Common
{
    public class ParticipantFieldChangedNotificationHandler : IAsyncNotificationHandler<ParticipantFieldChangedNotification>
    {
        private readonly IHub _planDesignHub;
        private readonly IHubNotificationFactory _hubNotificationFactory;
        private readonly PolicyProductGroupCode _policyProductGroupCode;

        public ParticipantFieldChangedNotificationHandler(IHub planDesignHub, IHubNotificationFactory hubNotificationFactory, PolicyProductGroupCode policyProductGroupCode)
        {
            _planDesignHub = planDesignHub;
            _hubNotificationFactory = hubNotificationFactory;
            _policyProductGroupCode = policyProductGroupCode;
        }

        public async Task HandleAsync(ParticipantFieldChangedNotification notification)
        {
            var participantFieldNotificationHandler = _hubNotificationFactory.GetHubNotification<Participant>(notification.ModelFieldName, _policyProductGroupCode);
            // When the factory returns null for a field, nothing is mapped or sent to the hub.
            if (participantFieldNotificationHandler != null)
            {
                await participantFieldNotificationHandler.ExecuteNotification(Mapper.Map<ParticipantFieldChangedNotification, NotificationParam>(notification), _planDesignHub);
            }
        }
    }
}
