/*
 * Runs rule-based validation of a policy first, then runs post-calculation validation only when a
 * stored illustration response exists for it, merging that step's messages and flags into one
 * response. Both helpers are resolved from the kernel on each call instead of being injected. The
 * final validity is recounted from the merged message list, so the post-calc helper's own IsValid
 * is not used. Rule-based messages always come first in the list, followed by any post-calc
 * messages.
 */
using ShortBus;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Core.Workflows.Illustration.Queries.Helpers;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Workflows.Validation.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Validation.Commands
{
    public class ValidateFullPolicyCommand : IAsyncRequest<ValidateFullPolicyCommandResponse>
    {
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
    }

	public class ValidateFullPolicyCommandResponse : Workflows.Common.Responses.CommandResponseWithValidation
	{
		public bool IsValid { get; set; }
		public bool CalcResultsAreUpToDate { get; set; }
		public bool Adjusted { get; set; }
	}

  [Bind]
	public class ValidateFullPolicyCommandHandler : IAsyncRequestHandler<ValidateFullPolicyCommand, ValidateFullPolicyCommandResponse>
	{
		private readonly IFendeVanKernel _fendeVanKernel;
		private readonly IIllustrationResponseExistsHelper _illustrationResponseExistsHelper;
    
		public ValidateFullPolicyCommandHandler(IFendeVanKernel fendeVanKernel, IIllustrationResponseExistsHelper illustrationResponseExistsHelper)
		{
			_fendeVanKernel = fendeVanKernel;
			_illustrationResponseExistsHelper = illustrationResponseExistsHelper;
		}

		
		public async Task<ValidateFullPolicyCommandResponse> HandleAsync(ValidateFullPolicyCommand command)
		{
			// The initial true is overwritten once all messages are collected.
			var commandResponse = new ValidateFullPolicyCommandResponse{IsValid = true};
			
			var validatePolicyMessages = await ValidatePolicy(command.PolicyId);
			commandResponse.ValidationMessages.AddRange(validatePolicyMessages);
			
			var getIllustrationResponseResult = 
				await _illustrationResponseExistsHelper.ExistsAsync(new IllustrationResponseExistsQuery { PolicyId = command.PolicyId });
			// Without a stored illustration response, CalcResultsAreUpToDate and Adjusted keep
			// their default false.
			if (getIllustrationResponseResult)
				{
					// Check whether the calc results are up to date and valid
					var validatePolicyFromCalcResponse = await ValidateCaseFromCalc(command.PolicyId, command.ConnectionId);
					commandResponse.CalcResultsAreUpToDate = validatePolicyFromCalcResponse.CalcResultsAreUpToDate;
					commandResponse.ValidationMessages.AddRange(validatePolicyFromCalcResponse.ValidationMessages);
					commandResponse.Adjusted = validatePolicyFromCalcResponse.Adjusted;
				}

			// Only Error-type messages count here, so two warnings and no errors give IsValid
			// true, while one error from either step gives false.
			commandResponse.IsValid = commandResponse.ValidationMessages.All(v => v.Type != Infrastructure.Types.Enums.ValidationMessageType.Error);

			return commandResponse;
		}

    /// <summary>
    /// Only the helper's ValidationMessages survive; its general Messages list and its IsValid are
    /// dropped.
    /// </summary>
    private async Task<List<ValidationMessage>> ValidatePolicy(int policyId)
    {
      var validatePolicyHelper = _fendeVanKernel.Get<IValidatePolicyHelper>();
      var result = await validatePolicyHelper.ValidatePolicy(policyId);
      return result.ValidationMessages;
    }

		/// <summary>
		/// Packs the post-calc helper's result into the same shape the standalone from-calc command
		/// handler returns, so both paths read it alike.
		/// </summary>
		private async Task<ValidatePolicyFromCalcCommandResponse> ValidateCaseFromCalc(int policyId, string connectionId)
		{
			var validatePolicyFromCalcHelper = _fendeVanKernel.Get<IValidatePolicyFromCalcHelper>();
			// calcFailed is passed as false so the helper goes past its early failure return and
			// actually validates.
			var validatePolicyInformation = await validatePolicyFromCalcHelper.ValidatePolicy(policyId, calcFailed: false, connectionId: connectionId);
			return new ValidatePolicyFromCalcCommandResponse
			{
				PolicyId = policyId,
				IsValid = validatePolicyInformation.IsValid,
				CalcResultsAreUpToDate = validatePolicyInformation.CalcResultsAreUpToDate,
				Adjusted = validatePolicyInformation.IsAdjusted,
				Messages = validatePolicyInformation.Messages,
				ValidationMessages = validatePolicyInformation.ValidationMessages
			};
		}
	}
}
