/*
 * Contract for one product change, producing the new Policy from the old one, a new product code
 * and a new portfolio; IProductChangeFactory returns instances of it.
 */
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.ProductChange
{
    public interface IProductChange : ITransientDependency
    {
        Task<Policy> GetNewPolicy(Policy oldPolicy, string newProductCode, Portfolio newPortfolio, IFendeVanDbContext dbContext = null);
    }
}
