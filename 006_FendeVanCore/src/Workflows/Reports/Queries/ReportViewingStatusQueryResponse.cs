/*
 * Adds an IsEnabled flag to the standard command response.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Reports.Queries
{
    public class ReportViewingStatusQueryResponse : CommandResponse
    {
        public bool IsEnabled { get; set; }
    }
}
