/*
 * Offers three ways to validate a case: rule-based validation returning only its messages, full
 * validation sent through the mediator as a ValidateFullPolicyCommand, and post-calc validation
 * that first checks for a stored illustration response. The validation helpers are resolved from
 * the kernel on each call. Both combined methods start from a fallback response that reports valid
 * with calc results not up to date, and return it whenever the real step is skipped or fails.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Illustration;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Core.Workflows.Illustration.Queries.Helpers;
using FendeVan.Core.Workflows.Validation.Commands;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using FendeVan.Core.Workflows.Validation.Commands;

// ReSharper disable IdentifierTypo

namespace FendeVan.Core.Workflows.Validation.Helpers
{
    [Bind]
    public class ValidateCaseHelper : IValidateCaseHelper
    {
        private readonly IMediator _mediator;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IIllustrationResponseExistsHelper _illustrationResponseExistsHelper;

        public ValidateCaseHelper(IMediator mediator, IFendeVanKernel fendeVanKernel, IIllustrationResponseExistsHelper illustrationResponseExistsHelper)
        {
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
            _illustrationResponseExistsHelper = illustrationResponseExistsHelper;
        }

        /// <summary>
        /// Returns only the rule-based ValidationMessages; the helper's IsValid and general
        /// Messages are dropped.
        /// </summary>
        public async Task<List<ValidationMessage>> ValidateCase(int policyId)
        {
            var response = await
                _fendeVanKernel.Get<IValidatePolicyHelper>().ValidatePolicy(policyId);
            return response.ValidationMessages;
        }

        public async Task<ValidateFullPolicyCommandResponse> ValidateCaseAndCalc(int policyId, string connectionId)
        {
            var commandResponse = new ValidateFullPolicyCommandResponse()
            {
                IsValid = true,
                CalcResultsAreUpToDate = false
            };
            // Goes through the mediator so the registered handler runs; if it threw, the result
            // carries the exception and the fallback response is returned instead, so the caller
            // sees no error.
            var result = await _mediator.RequestAsync(new ValidateFullPolicyCommand { PolicyId = policyId, ConnectionId = connectionId });
            if (!result.HasException())
            {
                commandResponse = result.Data;
            }
            return commandResponse;
        }

        public async Task<ValidatePolicyFromCalcCommandResponse> ValidateCaseFromCalc(int policyId, string connectionId)
        {
            var commandResponse = new ValidatePolicyFromCalcCommandResponse
            {
                IsValid = true,
                CalcResultsAreUpToDate = false
            };

            var illustrationResponseExists = await _illustrationResponseExistsHelper.ExistsAsync(
                new IllustrationResponseExistsQuery {PolicyId = policyId}, null);

            // With no illustration response, the fallback is returned: IsValid true,
            // CalcResultsAreUpToDate false, PolicyId 0 and no messages.
            if (!illustrationResponseExists)
            {
                return commandResponse;
            }

            // calcFailed is false, and the mapping below matches the from-calc command handler.
            var result = await _fendeVanKernel.Get<IValidatePolicyFromCalcHelper>().ValidatePolicy(policyId, false, connectionId);

            return new ValidatePolicyFromCalcCommandResponse
            {
                PolicyId = policyId,
                IsValid = result.IsValid,
                CalcResultsAreUpToDate = result.CalcResultsAreUpToDate,
                Adjusted = result.IsAdjusted,
                Messages = result.Messages,
                ValidationMessages = result.ValidationMessages
            };
        }
    }
}
