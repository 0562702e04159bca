/*
 * Carries the portfolio linked to an EApp; it is left null when only an error message is returned.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    public class PortfolioByEAppQueryResponse : QueryResponse
    {
        public Portfolio Portfolio { get; set; }
    }
}
