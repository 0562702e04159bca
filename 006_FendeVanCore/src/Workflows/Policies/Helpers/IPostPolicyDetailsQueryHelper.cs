using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Policies.Helpers
{
    /// <summary>
    /// Interface for the <see cref="PostPolicyDetailsQueryHelper">PostPolicyDetailsQueryHelper</see> implementation.
    /// </summary>
    public interface IPostPolicyDetailsQueryHelper
    {
        /// <summary>
        /// Sets the post-return logic values in the PolicyDetailsQueryResponse..
        /// </summary>
        /// <param name="policy"></param>
        void Execute(Policy policy, QueryResponse response);
    }
}
