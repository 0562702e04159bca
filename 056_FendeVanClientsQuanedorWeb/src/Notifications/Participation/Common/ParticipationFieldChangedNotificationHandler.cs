/*
 * Routes the ShortBus participation field-changed notification to the IPAParticipation hub handler
 * that the factory returns for the changed field name. Unlike the participant dispatcher, it
 * passes no product group code. The notification is mapped to a NotificationParam with AutoMapper
 * and run against the plan-design hub.
 */
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Clients.Quanedor.Core.Models;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Participation.Common
{
    public class ParticipationFieldChangedNotificationHandler : IAsyncNotificationHandler<ParticipationFieldChangedNotification>
    {
        private readonly IHub _planDesignHub;
        private readonly IHubNotificationFactory _hubNotificationFactory;

        public ParticipationFieldChangedNotificationHandler(IHub planDesignHub, IHubNotificationFactory hubNotificationFactory)
        {
            _planDesignHub = planDesignHub;
            _hubNotificationFactory = hubNotificationFactory;
        }

        public async Task HandleAsync(ParticipationFieldChangedNotification notification)
        {
            var participationFieldNotificationHandler = _hubNotificationFactory.GetHubNotification<IPAParticipation>(notification.ModelFieldName);
            // A null handler means the field has no hub reaction, and the notification is dropped.
            if (participationFieldNotificationHandler != null)
            {
				await participationFieldNotificationHandler.ExecuteNotification(Mapper.Map<ParticipationFieldChangedNotification, NotificationParam>(notification), _planDesignHub);
            }
        }
    }
}
