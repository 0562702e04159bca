/*
 * Request message that carries one file's name, type, optional size and raw bytes, plus an
 * Included flag, to attach to the report given by ReportId.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class AddReportFileCommand : IAsyncRequest<AddReportFileCommandResponse>
    {
        public int ReportId { get; set; }
        public string FileName { get; set; }
        public string FileType { get; set; }
        public int? FileSize { get; set; }
        public byte[] File { get; set; }
        public bool Included { get; set; }
        public string ConnectionId { get; set; }
    }
}
