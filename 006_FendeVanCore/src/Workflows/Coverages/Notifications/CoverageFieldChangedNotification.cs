/*
 * Notification carrying a Coverage entity on top of the members BaseNotification provides.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.Coverages.Notifications
{
    public class CoverageFieldChangedNotification : BaseNotification, INotification
    {
        public Coverage Coverage { get; set; }
    }
}
