using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Queries
{

    /// <summary>
    /// Asks for one coverage by its id; the answer is a single coverage entry.
    /// </summary>
    public class CoverageQuery : IAsyncRequest<CoverageQueryResponse>
	{
		public int CoverageId { get; set; }
	}
}
