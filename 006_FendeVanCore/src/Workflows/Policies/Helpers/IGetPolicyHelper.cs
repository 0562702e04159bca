using FendeVan.Core.Workflows.Policies.Common;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Helpers
{
    /// <summary>
    /// Interface for the <see cref="GetPolicyHelper">GetPolicyHelper</see> implementation.
    /// </summary>
    public interface IGetPolicyHelper
    {
        /// <summary>
        /// Gets the Policy information used as the client side model.
        /// </summary>
        /// <param name="policyId">The Policy Id.</param>
        Task<PolicyInformation> GetPolicyAsync(int policyId);
        /// <summary>
        /// Gets the Policy information.
        /// </summary>
        /// <param name="policyId">The Policy Id.</param>
        /// <returns></returns>
        PolicyInformation GetPolicy(int policyId);
    }
}
