/*
 * Contract for logic triggered on a policy entity after a product change, run asynchronously with
 * an optional database context.
 */
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Engines.ProductChange.Helpers
{
    public interface IPostChangePolicyProductHelper : IScopedDependency
    {
        Task TriggerLogic(Policy policyEntity, IFendeVanDbContext dbContext = null);
    }
}
