/*
 * Notification that adds a navigation source and destination to the fields of BaseNotification.
 */
using FendeVan.Core.Engines.Notifications;

namespace FendeVan.Core.Workflows.Navigations.Notifications
{
    public class IllustrationCalcNotification : BaseNotification
    {
        public string Source { get; set; }
        public string Destination { get; set; }
    }
}
