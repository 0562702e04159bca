/*
 * Requests quick-compare data for a policy, optionally asking for scenario amounts to be included.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    public class PolicySummaryQuickCompareQuery : IAsyncRequest<PolicySummaryQuickCompareQueryResponse>
    {
        public int PolicyId { get; set; }
        public bool IncludeQuickCompareAmounts { get; set; }
    }
}
