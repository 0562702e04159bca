/*
 * Validates a loaded policy entity using calc validation information and notifies, returning only
 * a Task with no result.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Validation.Helpers.Information;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Validation.Helpers
{
    public interface IValidateAndNotifyPolicyFromCalcHelper
    {
        Task ValidateAndNotify(Policy policyEntity, ValidatePolicyFromCalcInformation validatePolicyFromCalcInformation);
    }
}
