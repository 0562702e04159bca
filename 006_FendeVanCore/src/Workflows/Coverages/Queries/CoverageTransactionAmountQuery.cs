using ShortBus;

namespace FendeVan.Core.Workflows.Coverages.Queries
{
    /// <summary>
    /// Requests the transaction amount for one coverage.
    /// </summary>
    public class CoverageTransactionAmountQuery : IAsyncRequest<CoverageTransactionAmountQueryResponse>
    {
        public int CoverageId { get; set; }
    }
}
