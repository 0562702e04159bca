/*
 * Declares an awaitable opening-state check for a policy id or a portfolio id; both ids and the
 * database context are nullable.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Portfolios.Queries.Helpers
{
    public interface IPortfolioOpeningQueryHelper
    {
        Task<bool> IsOpening(int? policyId, int? portfolioId, IFendeVanDbContext dbContext = null);
    }
}
