/*
 * Request asking whether report viewing is enabled for a policy and connection.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Reports.Queries
{
    public class ReportViewingStatusQuery : IAsyncRequest<ReportViewingStatusQueryResponse>
    {
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
    }
}
