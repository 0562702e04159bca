/*
 * Handles a change to an insured field by asking the factory for an Insured hub notification keyed
 * on the notification's FieldName. When one is found, the notification is mapped to a
 * NotificationParam through AutoMapper's static Mapper and run against the plan design hub; when
 * none is registered for that field, the change produces no client update.
 */
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Insureds.Notifications;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.Common
{
    /// <summary>
    /// Implémente un handler de notification pour la modification d'un assuré. 
    /// </summary>
    public class InsuredFieldChangedNotificationHandler : IAsyncNotificationHandler<InsuredFieldChangedNotification>
    {
        private readonly IHubNotificationFactory _hubNotificationFactory;
        private readonly IHub _planDesignHub;
        private readonly IRefreshCoverageNotificationHandlerHelper _refreshCoverageNotificationHandlerHelper;

        public InsuredFieldChangedNotificationHandler(
            IHub planDesignHub,
            IHubNotificationFactory hubNotificationFactory,
            IRefreshCoverageNotificationHandlerHelper refreshCoverageNotificationHandlerHelper)
        {
            _planDesignHub = planDesignHub;
            _hubNotificationFactory = hubNotificationFactory;
            _refreshCoverageNotificationHandlerHelper = refreshCoverageNotificationHandlerHelper;
        }

        /// <summary>
        /// Méthode utilisée pour traiter la notification de répondse du service
        /// </summary>
        public async Task HandleAsync(InsuredFieldChangedNotification notification)
        {
            // Keyed on FieldName, while the coverage handler uses ModelFieldName; a null result
            // means no handler exists for the field.
            var insuredFieldNotificationHandler = _hubNotificationFactory.GetHubNotification<Insured>(notification.FieldName);
        
            if (insuredFieldNotificationHandler != null)
            {
                await
                    insuredFieldNotificationHandler.ExecuteNotification(
                        Mapper.Map<InsuredFieldChangedNotification, NotificationParam>(notification),
                        _planDesignHub);
            }
        }
    }
}
