using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Helpers
{
    /// <summary>
    /// Provides all the logic required to delete a policy from a target schema.
    /// </summary>
    public interface IDeletePolicyHelper
    {
        /// <summary>
        /// Deletes the requested policy from source schema.
        /// Shows user only one message with the condition that satistifes.
        /// </summary>
        /// <param name="sourceSchema"></param>
        /// <param name="policyId"></param>
        /// <returns></returns>
        Task<bool> Delete(SchemaName sourceSchema, int policyId);

        /// <summary>
        /// Overload that deletes through a context the caller already holds, rather than opening
        /// one from a schema name.
        /// </summary>
        Task<bool> Delete(IFendeVanDbContext sourceDbContext, int policyId);
    }
}
