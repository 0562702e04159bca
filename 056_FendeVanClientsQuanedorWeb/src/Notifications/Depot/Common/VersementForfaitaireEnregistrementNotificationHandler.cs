/*
 * Handles a saved lump-sum payment in two steps. First, the originating client connection is told
 * whether a payment now exists. Then the shared post-notification operations run on the
 * notification, mapped to a NotificationParam. There is no factory lookup here, so every
 * notification of this type takes the same path.
 */
using System.Threading.Tasks;
using ShortBus;
using FendeVan.Clients.Quanedor.Core.Workflows.Depot.Notifications;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using AutoMapper;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Depot.Common
{
    public class VersementForfaitaireEnregistrementNotificationHandler : IAsyncNotificationHandler<VersementForfaitaireEnregistrementNotification>
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly IHub _planDesignHub;
        private readonly IHubNotificationFactory _hubNotificationFactory;

        public VersementForfaitaireEnregistrementNotificationHandler(IHub planDesignHub, IHubNotificationFactory hubNotificationFactory, IPostNotificationOperations postNotificationOperationsHandler)
        {
            _planDesignHub = planDesignHub;
            _hubNotificationFactory = hubNotificationFactory;
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        public async Task HandleAsync(VersementForfaitaireEnregistrementNotification notification)
        {
            // Sent before the post-notification step, so the indicator reaches the client even if
            // that step is skipped or throws.
            _planDesignHub.Clients.Client(notification.ConnectionId).MettreAJourIndicateurVersementForfaitaire(notification.PossedeVersement);

            // The post-operations dependency may be null; in that case the indicator update is the
            // only thing sent.
            if (_postNotificationOperationsHandler != null)
            {
                // The arguments false, CaseSummarySection.All and null are the same ones every
                // post-notification call in these handlers passes. The static AutoMapper map for
                // this notification type must be configured.
                await _postNotificationOperationsHandler.ExecuteNotification(_planDesignHub, Mapper.Map<VersementForfaitaireEnregistrementNotification, NotificationParam>(notification), false, CaseSummarySection.All, null);
            }
        }
    }
}
