/*
 * Relays a field change on a Policy to the SignalR hub. ModelFieldName selects an
 * IHubNotification<Policy> from the factory. The notification is mapped to a NotificationParam and
 * handed, with the plan design hub, to that hub notification.
 */
using System.Threading.Tasks;
using ShortBus;
using FendeVan.Core.Models;
using FendeVan.Core.Engines.Notifications;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using AutoMapper;
using FendeVan.Core.Workflows.Policies.Notifications;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Policies.Common
{
    public class PolicyFieldChangedNotificationHandler : IAsyncNotificationHandler<PolicyFieldChangedNotification>
    {
        private readonly IHubNotificationFactory _hubNotificationFactory;
        private readonly IHub _planDesignHub;

        public PolicyFieldChangedNotificationHandler(IHub planDesignHub, IHubNotificationFactory hubNotificationFactory)
        {
            _planDesignHub = planDesignHub;
            _hubNotificationFactory = hubNotificationFactory;
        }

        public async Task HandleAsync(PolicyFieldChangedNotification notification)
        {
            // A field with no registered hub notification gives null, and that change is dropped
            // without any client being told.
            IHubNotification<Policy> policyFieldNotificationHandler = _hubNotificationFactory.GetHubNotification<Policy>(notification.ModelFieldName);

            if (policyFieldNotificationHandler != null)
            {
                // Relies on AutoMapper's static Mapper having a PolicyFieldChangedNotification to
                // NotificationParam map configured.
                await policyFieldNotificationHandler.ExecuteNotification(Mapper.Map<PolicyFieldChangedNotification, NotificationParam>(notification), _planDesignHub);
            }
        }
    }
}
