/*
 * Response that holds the generated report PDF as a byte array.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class GenerateReportCommandResponse : CommandResponse
    {
        public byte[] ReportPdf { get; set; }
    }
}
