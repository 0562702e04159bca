/*
 * A mediator request for the solved coverage amount of one policy.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Coverages.Queries
{
    public class CoverageSolvedAmountQuery : IAsyncRequest<CoverageSolvedAmountQueryResponse>
    {
        public int PolicyId { get; set; }
    }
}
