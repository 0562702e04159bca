using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Persistence.Helpers
{
    /// <summary>
    /// Loads Policy entities either by schema name or from a context the caller already holds.
    /// </summary>
    public interface IPersistenceWorkflowHelper
    {

        /// <summary>
        /// This method gets a Policy entity from a Policy Schema
        /// </summary>
        /// <param name="sourceSchema"></param>
        /// <param name="policyId"></param>
        /// <returns></returns>
        Task<Policy> GetPolicyEntity(SchemaName sourceSchema, int policyId);

        /// <summary>
        /// Overload for a context the caller already holds, so the loaded entity stays tracked in
        /// that unit of work.
        /// </summary>
        Task<Policy> GetPolicyEntity(IFendeVanDbContext dbContext, int policyId);

    }
}
