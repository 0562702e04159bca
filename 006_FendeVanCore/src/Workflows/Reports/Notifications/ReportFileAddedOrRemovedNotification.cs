/*
 * Notification data for adding or removing a report file; ReportFileId is nullable, so it can be
 * sent without a specific file.
 */
using FendeVan.Core.Models;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.Reports.Notifications
{
    public class ReportFileAddedOrRemovedNotification : INotification
    {
        public int ReportId { get; set; }
        public int? ReportFileId { get; set; }
        public string ConnectionId { get; set; }
        public Report Report { get; set; }
    }
}
