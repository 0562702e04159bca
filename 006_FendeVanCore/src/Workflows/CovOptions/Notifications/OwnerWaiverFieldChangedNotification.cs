/*
 * Field change notification for an owner waiver; it adds only the portfolio id to the base fields.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.CovOptions.Notifications
{
    public class OwnerWaiverFieldChangedNotification : BaseNotification, INotification
    {
        public int PortfolioId { get; set; }
    }
}
