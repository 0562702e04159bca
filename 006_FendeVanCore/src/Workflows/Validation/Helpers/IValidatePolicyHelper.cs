/*
 * Validates one policy by id and returns ValidatePolicyInformation.
 */
using FendeVan.Core.Workflows.Validation.Helpers.Information;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Validation.Helpers
{
    public interface IValidatePolicyHelper
    {
        Task<ValidatePolicyInformation> ValidatePolicy(int policyId);
    }
}
