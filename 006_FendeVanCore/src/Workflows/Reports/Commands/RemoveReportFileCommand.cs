/*
 * Request to remove the file given by ReportFileId from the report given by ReportId.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class RemoveReportFileCommand : IAsyncRequest<RemoveReportFileCommandResponse>
    {
        public int ReportId { get; set; }
        public int ReportFileId { get; set; }
        public string ConnectionId { get; set; }
    }
}
