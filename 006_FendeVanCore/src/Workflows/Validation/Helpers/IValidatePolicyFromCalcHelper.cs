/*
 * Validates a policy after calculation; calcFailed defaults to false and connectionId to null. The
 * result type is the one IValidateAndNotifyPolicyFromCalcHelper consumes.
 */
using FendeVan.Core.Workflows.Validation.Helpers.Information;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Validation.Helpers
{
    public interface IValidatePolicyFromCalcHelper
    {
        Task<ValidatePolicyFromCalcInformation> ValidatePolicy(int policyId, bool calcFailed = false, string connectionId = null);
    }
}
