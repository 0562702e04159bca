/*
 * Receives optional-benefit field-change notifications from the ShortBus mediator and passes each
 * one to the SignalR hub notification that the factory registers under the changed field's name,
 * typed for Coverage. If no notification is registered for that name, nothing is sent to clients.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.CovOptions.Notifications;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.CovOptions.Common
{
    public class OptionalBenefitFieldChangedNotificationHandler : IAsyncNotificationHandler<OptionalBenefitFieldChangedNotification>
    {
        private readonly IHubNotificationFactory _hubNotificationFactory;
        private readonly IHub _planDesignHub;


        public OptionalBenefitFieldChangedNotificationHandler(IHub planDesignHub, IHubNotificationFactory hubNotificationFactory)
        {
            _planDesignHub = planDesignHub;
            _hubNotificationFactory = hubNotificationFactory;
        }

        public async Task HandleAsync(OptionalBenefitFieldChangedNotification notification)
        {
            var optionalBenefitFieldNotificationHandler = _hubNotificationFactory.GetHubNotification<Coverage>(notification.FieldName);
            if (optionalBenefitFieldNotificationHandler != null)
            {
                // AutoMapper must already have a map from this notification type to
                // NotificationParam, or Map throws before any hub call is made.
                await optionalBenefitFieldNotificationHandler.ExecuteNotification(AutoMapper.Mapper.Map<OptionalBenefitFieldChangedNotification, NotificationParam>(notification), _planDesignHub);
            }
        }
    }
}
