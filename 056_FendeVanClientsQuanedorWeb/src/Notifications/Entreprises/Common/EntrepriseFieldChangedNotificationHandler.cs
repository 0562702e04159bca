/*
 * Receives enterprise field-change notifications from the ShortBus mediator and forwards each one
 * to the SignalR hub notification that the factory registers under the changed field's name, typed
 * for IPAEntreprise. When the factory returns null for that name, the notification is ignored.
 * Otherwise AutoMapper maps it to a NotificationParam, which is executed against the injected plan
 * design hub.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Notifications;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Entreprises.Common
{
    public class EntrepriseFieldChangedNotificationHandler : IAsyncNotificationHandler<EntrepriseFieldChangedNotification>
    {
        private readonly IHub _planDesignHub;
        private readonly IHubNotificationFactory _hubNotificationFactory;

        public EntrepriseFieldChangedNotificationHandler(IHub planDesignHub, IHubNotificationFactory hubNotificationFactory)
        {
            _planDesignHub = planDesignHub;
            _hubNotificationFactory = hubNotificationFactory;
        }

        public async Task HandleAsync(EntrepriseFieldChangedNotification notification)
        {
            var entrepriseFieldNotificationHandler = _hubNotificationFactory.GetHubNotification<IPAEntreprise>(notification.FieldName);
            if (entrepriseFieldNotificationHandler != null)
            {

                // Awaiting here keeps the mediator's task pending until the hub notification
                // finishes, so its exceptions reach the caller.
                await entrepriseFieldNotificationHandler.ExecuteNotification(AutoMapper.Mapper.Map<EntrepriseFieldChangedNotification, NotificationParam>(notification), _planDesignHub);
            }
        }
    }
}
