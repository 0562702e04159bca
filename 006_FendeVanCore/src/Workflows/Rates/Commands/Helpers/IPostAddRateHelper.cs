/*
 * Declares an awaitable step that runs after a rate is added, given the database context and the
 * policy entity.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{
    public interface IPostAddRateHelper
    {
        Task TriggerLogic(IFendeVanDbContext dbContext, Policy policyEntity);
    }
}
