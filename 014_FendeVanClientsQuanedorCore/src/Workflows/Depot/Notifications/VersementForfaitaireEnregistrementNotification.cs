/*
 * Notification type built on IPABaseNotification adding only a PossedeVersement flag, without the
 * Montant its sibling carries.
 */
using FendeVan.Clients.Quanedor.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Depot.Notifications
{
    public class VersementForfaitaireEnregistrementNotification : IPABaseNotification, INotification
    {
        public bool PossedeVersement { get; set; }
    }
}
