/*
 * Request message asking for one coverage option by its coverage id.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.V2.CovOptions.Queries
{
    public class CovOptionQuery : IAsyncRequest<CovOptionQueryResponse>
    {
        public int CoverageId { get; set; }
    }
}
