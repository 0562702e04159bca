/*
 * Notification built on BaseNotification that carries the affected entity as an untyped object, an
 * IsOwnerWaiver flag and a PortfolioId. Receivers must cast Entity to use it.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Clients.Quanedor.Core.Models;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Notifications
{
    public class EntrepriseAddedOrRemovedNotification : BaseNotification, INotification
    {
        public EntrepriseAddedOrRemovedNotification()
        {
        }

        public object Entity { get; set; }

        public bool IsOwnerWaiver { get; set; }
        public int PortfolioId { get; set; }
    }
}
