/*
 * Request to build report data XML for a policy. Adjusted defaults to false, and the ReportType in
 * ReportInformation decides which stored result is read.
 */
using FendeVan.Core.Workflows.Reports.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class GenerateReportDataCommand : IAsyncRequest<GenerateReportDataCommandResponse>
    {
        public int PolicyId { get; set; }
        public ReportInformation ReportInformation { get; set; }
        public bool Adjusted { get; set; } = false;
    }
}
