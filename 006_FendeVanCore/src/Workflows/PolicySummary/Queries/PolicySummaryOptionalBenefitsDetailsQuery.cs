/*
 * A ShortBus async request that carries one policy id and is answered with the optional benefits
 * details response.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    public class PolicySummaryOptionalBenefitsDetailsQuery :
        IAsyncRequest<PolicySummaryOptionalBenefitsDetailsQueryResponse>
    {
        public int PolicyId { get; set; }
    }
}
