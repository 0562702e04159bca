/*
 * ShortBus request for all coverages of a policy, answered asynchronously.
 */
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Queries
{
    public class CoveragesQuery : IAsyncRequest<CoveragesQueryResponse>
    {
        public int PolicyId { get; set; }
    }
}
