using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Policies.Helpers
{
    /// <summary>
    /// Interface for the <see cref="PolicyMetadataHelper">PolicyMetadataHelper</see> implementation.
    /// </summary>
    public interface IPolicyMetadataHelper
    {
        /// <summary>
        /// Gets Policy Metadata selected model for the client side.
        /// </summary>
        /// <param name="policyEntity">Indicates the <see cref="Policy"/> entity.</param>
        /// <returns></returns>
        Task<List<object>> GetPolicyMetadataHubInformation(Policy policyEntity);
    }
}
