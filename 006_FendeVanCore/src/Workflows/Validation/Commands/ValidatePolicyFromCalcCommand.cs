/*
 * Forwards the policy id, the calc-failed flag and the connection id to the post-calc helper
 * resolved from the kernel, then copies its result onto the response, with the helper's IsAdjusted
 * mapped to Adjusted. Policy id comes from the command, so it is set even when the helper returns
 * early.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Validation.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Validation.Commands
{
    public class ValidatePolicyFromCalcCommand : IAsyncRequest<ValidatePolicyFromCalcCommandResponse>
    {
        public int PolicyId { get; set; }
        /// <summary>
        /// Optional; when null or blank the helper skips the death benefit adjustment notification.
        /// </summary>
        public string ConnectionId { get; set; }
        /// <summary>
        /// When true the helper returns only an error Message without loading the policy, so
        /// IsValid and CalcResultsAreUpToDate come back false.
        /// </summary>
        public bool CalcFailed { get; set; }
    }

    [Bind]
    public class ValidatePolicyFromCalcCommandHandler : IAsyncRequestHandler<ValidatePolicyFromCalcCommand, ValidatePolicyFromCalcCommandResponse>
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public ValidatePolicyFromCalcCommandHandler(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public virtual async Task<ValidatePolicyFromCalcCommandResponse> HandleAsync(
            ValidatePolicyFromCalcCommand command)
        {
            var result =
                await
                    _fendeVanKernel.Get<IValidatePolicyFromCalcHelper>()
                        .ValidatePolicy(command.PolicyId, command.CalcFailed, command.ConnectionId);

            return new ValidatePolicyFromCalcCommandResponse
            {
                PolicyId = command.PolicyId,
                IsValid =   result.IsValid,
                CalcResultsAreUpToDate = result.CalcResultsAreUpToDate,
                Adjusted = result.IsAdjusted,
                Messages = result.Messages,
                ValidationMessages = result.ValidationMessages
            };
        }
    }
}
