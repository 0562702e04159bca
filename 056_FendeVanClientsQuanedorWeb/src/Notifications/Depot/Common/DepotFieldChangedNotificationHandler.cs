/*
 * Relays a field change on an IPAEpargne model to the SignalR hub. The notification's
 * ModelFieldName selects a hub notification from the factory. The notification is then mapped to a
 * NotificationParam and passed, with the plan design hub, to that hub notification, which does the
 * actual push to clients.
 */
using System.Threading.Tasks;
using ShortBus;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Clients.Quanedor.Core.Workflows.Depot.Notifications;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using AutoMapper;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Depot.Common
{
    public class DepotFieldChangedNotificationHandler : IAsyncNotificationHandler<EpargneFieldChangedNotification>
    {
        private readonly IHub _planDesignHub;
        private readonly IHubNotificationFactory _hubNotificationFactory;

        public DepotFieldChangedNotificationHandler(IHub planDesignHub, IHubNotificationFactory hubNotificationFactory)
        {
            _planDesignHub = planDesignHub;
            _hubNotificationFactory = hubNotificationFactory;
        }

        public async Task HandleAsync(EpargneFieldChangedNotification notification)
        {
            // The factory is keyed on the field name, so a field with no registered hub
            // notification gives null and nothing is sent.
            IHubNotification<IPAEpargne> depotFieldNotificationHandler = _hubNotificationFactory.GetHubNotification<IPAEpargne>(notification.ModelFieldName);

            if (depotFieldNotificationHandler != null)
            {
                // Uses AutoMapper's static Mapper, so a map from EpargneFieldChangedNotification
                // to NotificationParam must be configured before any notification arrives.
                await depotFieldNotificationHandler.ExecuteNotification(Mapper.Map<EpargneFieldChangedNotification, NotificationParam>(notification), _planDesignHub);
            }
        }
    }
}
