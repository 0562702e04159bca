/*
 * Async-only request identifying the portfolio whose snapshot details the handler returns.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    public class PortfolioRenameQuery : IAsyncRequest<PortfolioRenameQueryResponse>
    {
        public int PortfolioId { get; set; }
    }
}
