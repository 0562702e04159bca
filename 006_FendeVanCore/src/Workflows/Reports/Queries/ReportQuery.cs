/*
 * Request for a policy's report details. It carries the asking agent's code, which decides
 * ownership, and the UI language, which is used when the report has none.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Reports.Queries
{
    public class ReportQuery : IAsyncRequest<ReportQueryResponse>
    {
        public int PolicyId { get; set; }
        public string AgentCode { get; set; }
        public Language UILanguage { get; set; }
        public ReportType? ReportType { get; set; }   // Optionally load a specific report type for a given policy, intended for multi-coverage TalbeRio case
    }
}
