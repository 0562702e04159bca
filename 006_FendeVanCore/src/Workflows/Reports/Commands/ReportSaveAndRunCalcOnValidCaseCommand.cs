/*
 * Request to validate a policy, copy the current portfolio from the staging schema to the snapshot
 * schema, and run the calculation when that is allowed.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using ShortBus;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class ReportSaveAndRunCalcOnValidCaseCommand : IAsyncRequest<ReportSaveAndRunCalcOnValidCaseCommandResponse>
    {
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
        public ReportType ReportType { get; set; }
    }
}
