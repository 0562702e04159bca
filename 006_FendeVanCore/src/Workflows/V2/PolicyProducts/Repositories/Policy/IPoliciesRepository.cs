/*
 * Loads the filter object for one policy id.
 */
using FendeVan.Core.Workflows.V2.PolicyProducts.Models;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Repositories.Policy
{
    public interface IPoliciesRepository
    {
        Task<PolicyFilterObject> GetByIdAsync(int policyId);
    }
}
