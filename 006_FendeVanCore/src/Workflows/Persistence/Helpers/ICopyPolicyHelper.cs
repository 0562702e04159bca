using FendeVan.Core.Workflows.Persistence.Helpers.Information;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Persistence.Helpers
{
    /// <summary>
    /// Copies a policy between schemas by mapping the entity graph into a new Policy entity.
    /// </summary>
    public interface ICopyPolicyHelper
    {
        /// <summary>
        /// This method is used to Copy a Policy from one schema to another schema.
        /// Extensive use of EF logic and Automapper to map one Policy entity into a new one.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        Task<CopyPolicyResult> Copy(CopyPolicyInformation request);


    }
}
