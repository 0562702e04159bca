/*
 * Request for one policy's plan details, answered asynchronously with a PlanDetailsQueryResponse.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Queries
{
    public class PlanDetailsQuery:IAsyncRequest<PlanDetailsQueryResponse>
    {
        public int PolicyId { get; set; }
    }
}
