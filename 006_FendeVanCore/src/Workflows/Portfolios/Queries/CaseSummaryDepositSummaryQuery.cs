/*
 * Async request for a deposit summary, scoped by both a portfolio id and a policy id.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    public class CaseSummaryDepositSummaryQuery : IAsyncRequest<CaseSummaryDepositSummaryQueryResponse>
    {
        public int PortfolioId { get; set; }
        public int PolicyId { get; set; }
    }
}
