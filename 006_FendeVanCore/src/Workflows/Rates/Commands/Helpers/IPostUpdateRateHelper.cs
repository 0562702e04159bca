/*
 * Declares an awaitable step that runs after a single rate is updated, given the database context
 * and the policy entity.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{
    public interface IPostUpdateRateHelper
    {
        Task TriggerLogic(IFendeVanDbContext dbContext, Policy policyEntity);
    }
}
