/*
 * Async request naming one eApp, answered with its portfolio case info.
 */
using ShortBus;

namespace FendeVan.Shared.Infrastructure.Workflows.Portfolios.Queries
{
    public class PortfolioInfoByEAppQuery : IAsyncRequest<PortfolioInfoByEAppQueryResponse>
    {
        public int EAppId { get; set; }
    }
}
