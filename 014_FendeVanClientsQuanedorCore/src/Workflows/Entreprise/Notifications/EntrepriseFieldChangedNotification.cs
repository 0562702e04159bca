/*
 * Notification, built on BaseNotification, that carries the IPAEntreprise whose field value
 * changed.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Clients.Quanedor.Core.Models;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Notifications
{
    public class EntrepriseFieldChangedNotification : BaseNotification, INotification
    {
        public IPAEntreprise Entreprise { get; set; }
    }
}
