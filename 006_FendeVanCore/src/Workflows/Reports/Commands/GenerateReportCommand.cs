/*
 * Request to render a report as a PDF for a policy. When ReportInformation is null, the handler
 * loads it by PolicyId and UILanguage before rendering.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Reports.Common;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class GenerateReportCommand : IAsyncRequest<GenerateReportCommandResponse>
    {
        public ReportType ReportType { get; set; }
        public ReportInformation ReportInformation { get; set; }
        public Language UILanguage { get; set; }
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
        public bool Adjusted { get; set; }
    }
}
