/*
 * Field change notification for a term insurance benefit; it adds the portfolio id to the shared
 * base fields.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.CovOptions.Notifications
{
    public class TermInsuranceBenefitFieldChangedNotification : BaseNotification, INotification
    {
        public int PortfolioId { get; set; }
    }
}
