/*
 * Notification data for a generated report, carrying the report entity with its id, its policy id
 * and the connection id.
 */
using FendeVan.Core.Models;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.Reports.Notifications
{
    public class ReportGeneratedNotification : INotification
    {
        public int ReportId { get; set; }
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
        public Report Report { get; set; }
    }
}
