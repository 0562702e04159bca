/*
 * Declares an awaitable step that runs after several rates are updated together, given the
 * database context and the policy entity.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{
    public interface IPostUpdateRatesHelper
    {
        Task TriggerLogic(IFendeVanDbContext dbContext, Policy policyEntity);
    }
}
