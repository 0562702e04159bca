/*
 * Extends IPortfolioModifiedDateHelper with updates to a portfolio's modified date that use a
 * database context supplied by the caller.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Portfolios.Helpers;

namespace FendeVan.Core.Workflows.Portfolios.Helpers
{
    /// <summary>
    /// Set the modified date for a portfolio
    /// </summary>
    public interface IPortfolioModifiedDateUpdateHelper : IPortfolioModifiedDateHelper
    {
        /// <summary>
        /// Blocking form; UpdateModifiedDateAsync is the awaitable counterpart and takes the same
        /// portfolio id and context.
        /// </summary>
        void UpdateModifiedDate(int portfolioId, IFendeVanDbContext inputDbContext);

        Task UpdateModifiedDateAsync(int portfolioId, IFendeVanDbContext inputDbContext);
    }
}
