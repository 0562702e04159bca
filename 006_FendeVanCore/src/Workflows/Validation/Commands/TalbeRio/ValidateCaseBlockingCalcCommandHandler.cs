/*
 * Runs the blocking calculation validations for one policy id. It loads matching policies with
 * annuities and their transactions, and returns an error message if none is found. It then starts
 * validation tasks for insureds, annuities and transactions against the blocking rule set, awaits
 * them through the result helper, and reports the errors as validation messages with IsValid set
 * from them.
 */
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Engines.Validation.Rules;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Messages;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Validation.Commands.TalbeRio
{
	[Bind("TalbeRio")]
	public class ValidateCaseBlockingCalcCommandHandler : IAsyncRequestHandler<ValidatePolicyBlockingCalcCommand, ValidatePolicyBlockingCalcCommandResponse>
	{
		private readonly IValidationRulesProvider _validationRulesProvider;
		private readonly IValidationResultHelper _validationResultHelper;
    private readonly IFendeVanDbContextFactory _dbContextFactory;

		public ValidateCaseBlockingCalcCommandHandler(IFendeVanDbContextFactory dbContextFactory, IValidationRulesProvider validationRulesProvider, IValidationResultHelper validationResultHelper)
		{
		  _dbContextFactory = dbContextFactory;

			_validationRulesProvider = validationRulesProvider;
			_validationResultHelper = validationResultHelper;
		}

		[Logging]
		public virtual async Task<ValidatePolicyBlockingCalcCommandResponse> HandleAsync(ValidatePolicyBlockingCalcCommand command)
		{
			// PolicyId is echoed so the caller can match the response even when the lookup fails.
			var commandResponse = new ValidatePolicyBlockingCalcCommandResponse { PolicyId = command.PolicyId };

			// Include brings annuities and their transactions back with the policies in the same
			// query.
			var policies = await _dbContextFactory.Get().Policies
				.Where(p => p.PolicyId == command.PolicyId)
				.Include(p => p.Annuities.Select(a => a.Transactions))
				.ToListAsync();

			// On no match, IsValid is not set here and the response carries only the error
			// message.
			if (policies == null || policies.Count == 0)
			{
				commandResponse.Messages.Add(new Message("ErrorValidatingCaseBlockingCalc", MessageSeverity.Error, "PolicyEntityNotFound"));
				return commandResponse;
			}

			// Tasks are collected first and awaited together by the helper rather than one by one.
			var taskList = new System.Collections.Generic.List<Task<FluentValidation.Results.ValidationResult>>();

			foreach (var policy in policies)
			{
				var calcRuleSets = _validationRulesProvider.GetBlockingCalcValidationsRules();
				taskList.AddRange(policy.Insureds.ValidateEntitiesAsync(calcRuleSets));
				taskList.AddRange(policy.Annuities.ValidateEntitiesAsync(calcRuleSets));
				taskList.AddRange(policy.Annuities.SelectMany(c => c.Transactions).ValidateEntitiesAsync(calcRuleSets));
			}

			var caseValidationErrors = await _validationResultHelper.GetValidationErrorsAsync(taskList);

			commandResponse.ValidationMessages.AddRange(_validationResultHelper.ConvertToValidationMessages(caseValidationErrors));
			// Any error makes the response invalid; an empty error list makes it valid.
			commandResponse.IsValid = (caseValidationErrors.Any() ? false : true);
      		
			return commandResponse;
		}
	}
}
