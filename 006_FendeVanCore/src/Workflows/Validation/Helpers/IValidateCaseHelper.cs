/*
 * Case validation entry points keyed by policy id. Plain validation returns a message list, while
 * the calc and from-calc variants take a connection id and return command responses.
 */
using FendeVan.Core.Workflows.Validation.Commands;
using FendeVan.Core.Workflows.Validation.Common;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Validation.Commands;

namespace FendeVan.Core.Workflows.Validation.Helpers
{
    public interface IValidateCaseHelper
    {
        Task<List<ValidationMessage>> ValidateCase(int policyId);
        Task<ValidateFullPolicyCommandResponse> ValidateCaseAndCalc(int policyId, string connectionId);
        Task<ValidatePolicyFromCalcCommandResponse> ValidateCaseFromCalc(int policyId, string connectionId);
    }
}
