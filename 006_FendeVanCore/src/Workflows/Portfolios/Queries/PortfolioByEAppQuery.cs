/*
 * Request naming the EApp whose portfolio is wanted, usable through async and sync dispatch.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    public class PortfolioByEAppQuery : IAsyncRequest<PortfolioByEAppQueryResponse>, IRequest<PortfolioByEAppQueryResponse>
    {
        public int EAppId { get; set; }
    }
}
