/*
 * Declares awaitable deletion of a portfolio by id, reached either through a schema name or
 * through a given database context; each form returns a bool.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Portfolios.Helpers
{
    public interface IDeletePortfolioHelper
    {
        Task<bool> Delete(SchemaName schema, int portfolioId);

        Task<bool> Delete(IFendeVanDbContext dbContext, int portfolioId);
    }
}
