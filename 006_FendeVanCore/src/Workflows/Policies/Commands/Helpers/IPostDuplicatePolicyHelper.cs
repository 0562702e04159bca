/*
 * Declares an asynchronous TriggerLogic whose signature matches IPostCreatePolicyHelper: a Policy
 * entity plus a database context.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Policies.Commands.Helpers
{
    public interface IPostDuplicatePolicyHelper
    {
        Task TriggerLogic(Policy policyEntity, IFendeVanDbContext dbContext);
    }
}
