using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Policies.Commands;
using FendeVan.Core.Workflows.Portfolios.Common;
using System.Threading.Tasks;


namespace FendeVan.Core.Workflows.Policies.Helpers
{
    /// <summary>
    /// Interface for the <see cref="InitializePolicyHelper">InitializePolicyHelper</see> implementation.
    /// </summary>
    public interface IInitializePolicyHelper
    {
        /// <summary>
        /// Updates policy fields based in several workflows.
        /// <list type="number">
        /// <item>Sets second default payment date when applicable</item>
        /// </list>
        /// This method does not write to the database. Modified entities must be called using Update Async.
        /// Idea is to include all the logic to update or modify the entities in one place.
        /// Other involved logic is included in the <see cref="PolicyUpdateAccessor"/>.
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="clientInformation"></param>
        /// <returns></returns>
        Task<InitializePolicyCommandResponse> Initialize(int policyId, ClientInformation clientInformation);


        /// <summary>
        /// Updates policy fields based in several workflows.
        /// <list type="number">
        /// <item>Sets second default payment date when applicable</item>
        /// </list>
        /// This method does not write to the database. Modified entities must be called using Update Async.
        /// Idea is to include all the logic to update or modify the entities in one place.
        /// Other involved logic is included in the <see cref="PolicyUpdateAccessor"/>.
        /// It's strongly recommended to use Initialize(policyId,clientInformation) instead
        /// </summary>
        /// <param name="policy">It's strongly recommended to use Initialize(policyId,clientInformation) instead</param>
        /// <param name="clientInformation"></param>
        /// <returns></returns>
        Task<InitializePolicyCommandResponse> Initialize(Policy policy, ClientInformation clientInformation);
    }
}
