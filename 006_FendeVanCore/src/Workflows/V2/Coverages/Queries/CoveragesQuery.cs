/*
 * Asks for one policy's coverages through the ShortBus request pipeline; when no product code is
 * set, Base is used.
 */
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.V2.Coverages.Queries
{
    public class CoveragesQuery : IAsyncRequest<Workflows.Coverages.Queries.CoveragesQueryResponse>
    {
        public int PolicyId { get; set; }
        public CoverageProductCode CoverageProductCode { get; set; } = CoverageProductCode.Base;
    }
}
