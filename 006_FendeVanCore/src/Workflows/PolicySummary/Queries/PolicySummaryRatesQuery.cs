/*
 * Requests the primary, alternate and marginal rate summary for one policy.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    public class PolicySummaryRatesQuery : IAsyncRequest<PolicySummaryRatesQueryResponse>
    {
        public int PolicyId { get; set; }
    }
}
