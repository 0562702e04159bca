/*
 * Holds the result of the eager portfolio load: the portfolio with its Policies filled in.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Interfaces;

namespace FendeVan.Core.Workflows.Persistence.Queries
{
    public class EagerLoadPortfolioEntityQueryResponse
    {
        public Portfolio Portfolio { get; set; }
    }
}
