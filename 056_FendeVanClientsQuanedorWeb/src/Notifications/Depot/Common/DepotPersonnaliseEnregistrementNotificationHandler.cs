/*
 * Pushes a saved personalised deposit back to the one client connection that made it. The
 * indicator flag is always sent, and the monthly amount is sent only when the notification carries
 * one.
 */
using System.Threading.Tasks;
using ShortBus;
using FendeVan.Clients.Quanedor.Core.Workflows.Depot.Notifications;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using FendeVan.Core.Engines.Notifications;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Depot.Common
{
    public class DepotPersonnaliseEnregistrementNotificationHandler : IAsyncNotificationHandler<DepotPersonnaliseEnregistrementNotification>
    {
        private readonly IHub _planDesignHub;
        private readonly IHubNotificationFactory _hubNotificationFactory;

        public DepotPersonnaliseEnregistrementNotificationHandler(IHub planDesignHub, IHubNotificationFactory hubNotificationFactory)
        {
            _planDesignHub = planDesignHub;
            _hubNotificationFactory = hubNotificationFactory;
        }

        public async Task HandleAsync(DepotPersonnaliseEnregistrementNotification notification)
        {
            // Only the connection named by ConnectionId receives this update; no other client on
            // the hub is told.
            _planDesignHub.Clients.Client(notification.ConnectionId).MettreAJourIndicateurDepotPersonnalise(notification.PossedeVersement);
            // Montant is nullable; when it is null, no monthly amount update is sent and the
            // client keeps whatever value it shows.
            if (notification.Montant != null)
                _planDesignHub.Clients.Client(notification.ConnectionId).MettreAJourMontantDepotMensuel(notification.Montant.Value);
        }
    }
}
