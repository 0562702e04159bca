/*
 * Notification type built on IPABaseNotification that carries an IPAEpargne instance as its
 * payload for INotification subscribers.
 */
using FendeVan.Clients.Quanedor.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Clients.Quanedor.Core.Models;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Depot.Notifications
{
    public class EpargneFieldChangedNotification : IPABaseNotification, INotification
    {
        public IPAEpargne Epargne { get; set; }
    }
}
