/*
 * Declares the request and response pair for a policy's coverage details: the query carries a
 * policy id, and the response holds a policy id and a result object.
 */
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    public class PolicySummaryCoverageDetailsQuery : IAsyncRequest<PolicySummaryCoverageDetailsQueryResponse>
    {
        public int PolicyId { get; set; }
    }

    public class PolicySummaryCoverageDetailsQueryResponse : QueryResponse
    {
        public int PolicyId { get; set; }

        public BasePolicySummaryCoverageDetailsQueryResult Result { get; set; }
    }
}
