/*
 * Holds the combined verdict: override or agent authorization, plus the portfolio existing.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    public class PortfolioIsAccessibleByAgentQueryResponse : QueryResponse
    {
        public bool IsAuthorized { get; set; }
    }
}
