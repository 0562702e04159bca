/*
 * Request carrying a policy id, and its response, which adds the policy id and a validity flag to
 * the shared validation response.
 */
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Validation.Commands
{
    public class ValidatePolicyBlockingCalcCommand : IAsyncRequest<ValidatePolicyBlockingCalcCommandResponse>
    {
        public int PolicyId { get; set; }
    }

    public class ValidatePolicyBlockingCalcCommandResponse : CommandResponseWithValidation
    {
        public int PolicyId { get; set; }
        public bool IsValid { get; set; }
    }
}
