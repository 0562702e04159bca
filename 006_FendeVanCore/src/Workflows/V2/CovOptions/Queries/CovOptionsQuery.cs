/*
 * Request for the coverage options on one policy, optionally limited to one coverage product code.
 */
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.V2.CovOptions.Queries
{
    public class CovOptionsQuery : IAsyncRequest<CovOptionsQueryResponse>
    {
        public int PolicyId { get; set; }

        public CoverageProductCode? CoverageProductCode { get; set; }
    }
}
