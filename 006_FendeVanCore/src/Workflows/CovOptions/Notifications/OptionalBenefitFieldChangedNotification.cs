/*
 * Field change notification for an optional benefit; it adds the portfolio id and the changed
 * coverage to the base fields.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.CovOptions.Notifications
{
    public class OptionalBenefitFieldChangedNotification : BaseNotification, INotification
    {
        public int PortfolioId { get; set; }
        public Coverage OptionalBenefit { get; set; }
    }
}
