/*
 * Access-check request for a portfolio, usable through both async and sync dispatch; the handler
 * prefers AgentId over AgentCode.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    public class PortfolioByAgentQuery : IAsyncRequest<PortfolioIsAccessibleByAgentQueryResponse>, IRequest<PortfolioIsAccessibleByAgentQueryResponse>
    {
        public int PortfolioId { get; set; }
        public int? AgentId { get; set; }
        public string AgentCode { get; set; }
        public int? PolicyId { get; set; }
    }
}
