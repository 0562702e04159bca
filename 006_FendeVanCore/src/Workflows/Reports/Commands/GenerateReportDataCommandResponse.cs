/*
 * Response carrying the generated report data as an XDocument. It is null whenever generation
 * stopped early.
 */
using System.Xml.Linq;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class GenerateReportDataCommandResponse : CommandResponse
    {
        public XDocument ReportData { get; set; }
    }
}
