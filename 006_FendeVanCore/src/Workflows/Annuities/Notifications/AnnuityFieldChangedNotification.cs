/*
 * Notification raised for a changed annuity, carrying the annuity entity and its portfolio id on
 * top of BaseNotification.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.Annuities.Notifications
{
  public class AnnuityFieldChangedNotification : BaseNotification, INotification
  {
    public int PortfolioId { get; set; }
    public Annuity Annuity { get; set; }
  }
}
