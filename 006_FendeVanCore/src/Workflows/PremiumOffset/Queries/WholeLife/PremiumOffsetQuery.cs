/*
 * ShortBus request for one policy's whole-life premium offset information, by policy id.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.PremiumOffset.Queries.WholeLife
{
    public class PremiumOffsetQuery : IAsyncRequest<PremiumOffsetQueryResponse>
    {
        public int PolicyId { get; set; }
    }
}
