/*
 * Declares one asynchronous method that takes a Policy entity and a database context and returns
 * no value.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Policies.Commands.Helpers
{
    public interface IPostCreatePolicyHelper
    {
        Task TriggerLogic(Policy policyEntity, IFendeVanDbContext dbContext);
    }
}
