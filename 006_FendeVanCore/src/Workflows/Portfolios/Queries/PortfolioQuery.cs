/*
 * Request for a single portfolio by id, usable through both async and sync dispatch.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    public class PortfolioQuery : IAsyncRequest<PortfolioQueryResponse>, IRequest<PortfolioQueryResponse>
    {
        public int PortfolioId { get; set; }
    }
}
