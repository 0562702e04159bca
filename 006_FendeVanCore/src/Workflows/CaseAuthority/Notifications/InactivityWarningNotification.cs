/*
 * Implements INotification and carries a single payload: the id of the portfolio concerned.
 */
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.CaseAuthority.Notifications
{
    public class InactivityWarningNotification : INotification
    {
        public int PortfolioId { get; set; }
    }
}
