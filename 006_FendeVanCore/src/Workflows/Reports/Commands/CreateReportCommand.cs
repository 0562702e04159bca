/*
 * Request to create a report for a policy id, carrying the report details and a Policy value held
 * in a public field.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Reports.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class CreateReportCommand : IAsyncRequest<CreateReportCommandResponse>
    {
        public int PolicyId { get; set; }
        public ReportInformation ReportInformation { get; set; }
        public Policy Policy;
    }
}
