/*
 * Notification data for one changed report field: its view and model field names, its new value,
 * the report, the entity, policy and connection ids, and ReportHubInformation settings.
 */
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.Reports.Notifications
{
    public class ReportFieldChangedNotification : INotification
    {
        public int EntityId { get; set; }
        public int PolicyId { get; set; }
        public string FieldName { get; set; }
        public string ModelFieldName { get; set; }
        public object FieldValue { get; set; }
        public string ConnectionId { get; set; }
        public ReportHubInformation ReportHubInformation { get; set; }
        public Models.Report Report { get; set; }
    }
}
