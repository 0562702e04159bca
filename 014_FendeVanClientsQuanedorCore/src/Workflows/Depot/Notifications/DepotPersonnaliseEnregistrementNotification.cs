/*
 * Notification type built on IPABaseNotification that adds a PossedeVersement flag and a Montant,
 * which may be left null.
 */
using FendeVan.Clients.Quanedor.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Depot.Notifications
{
    public class DepotPersonnaliseEnregistrementNotification : IPABaseNotification, INotification
    {
        public bool PossedeVersement { get; set; }
        public decimal? Montant { get; set; }
    }
}
