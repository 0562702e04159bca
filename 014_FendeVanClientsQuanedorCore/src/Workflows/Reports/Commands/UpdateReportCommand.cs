/*
 * Carries a single field edit for a report: the target report in EntityId, the changed model field
 * and its new value, and a ReportInformation snapshot that the handler reads values from.
 */
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands.Common;
using FendeVan.Core.Workflows.Reports.Commands;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands
{
    public class UpdateReportCommand : IAsyncRequest<UpdateReportCommandResponse>
    {
        public string ConnectionId { get; set; }

        public int EntityId { get; set; }

        public string FieldName { get; set; }

        public object FieldValue { get; set; }

        public string ModelFieldName { get; set; }

        public ReportInformation ReportInformation { get; set; }
    }
}
