/*
 * Contract for asynchronously setting values on a policy entity, optionally guided by a policy
 * product, and returning the policy.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Workflows.V2.Policies.Helpers
{
    public interface IPolicyInitializerHelper
    {
        Task<Policy> InitializePolicyValues(Policy policyEntity, PolicyProduct policyProduct = null);
    }
}
