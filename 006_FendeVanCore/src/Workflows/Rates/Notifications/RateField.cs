/*
 * Notification payload that carries a single Rate, built on BaseNotification.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.Rates.Notifications
{
    public class RateField : BaseNotification, INotification
    {
        public Rate Rate { get; set; }
    }
}
