/*
 * Contract that builds the new Policy for a product change from the old policy, the new product
 * code and the new portfolio.
 */
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Engines.ProductChange.Helpers
{
    public interface IProductChangeHelper : IScopedDependency
    {
        Task<Policy> GetNewPolicy(Policy oldPolicy, string newProductCode, Portfolio newPortfolio, IFendeVanDbContext dbContext = null);
    }
}
