/*
 * Pairs a policy (IPAPolicyEx) with its PolicyProductType family; it has no behavior and only
 * carries these two values.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Prestation.Notifications
{
    public class ApplicationRenteMaximaleNotification
    {
        public PolicyProductType Famille { get; set; }
        public IPAPolicyEx Police { get; set; }
    }
}
