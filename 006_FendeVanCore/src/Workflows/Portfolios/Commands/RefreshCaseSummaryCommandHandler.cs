/*
 * Refreshes the calculation summary for one policy. It reads the stored up-to-date flag, validates
 * the policy, and then returns at one of three points. It returns early with no values when the
 * caller flags the result as up to date or validation fails, and early with values when results
 * are already current or no run was asked for. Otherwise it returns after an optional illustration
 * run followed by post-calc adjustment and validation. Messages from the policy check, the
 * post-calc helper and the post-calc rules end up in one list on the response.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses.Helpers;
using FendeVan.Core.Engines.UsageMetrics.Constants;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Engines.Validation.Rules;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Commands.Helpers;
using FendeVan.Core.Workflows.Illustration.Common;
using FendeVan.Core.Workflows.Illustration.Queries.Helpers;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Workflows.Validation.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    [Bind]
    public class RefreshCaseSummaryCommandHandler : IAsyncRequestHandler<RefreshCaseSummaryCommand, RefreshCaseSummaryCommandResponse>
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IValidationRulesProvider _validationRulesProvider;
        private readonly IValidationResultHelper _validationResultHelper;

        public RefreshCaseSummaryCommandHandler(
            IFendeVanKernel fendeVanKernel,
            IFendeVanDbContextFactory dbContextFactory,
            IValidationRulesProvider validationRulesProvider,
            IValidationResultHelper validationResultHelper)
        {
            _fendeVanKernel = fendeVanKernel;
            _dbContextFactory = dbContextFactory;
            _validationRulesProvider = validationRulesProvider;
            _validationResultHelper = validationResultHelper;
        }

        [Logging]
        [Timing(UsageMetricType.RunCalcTime)]
        public async Task<RefreshCaseSummaryCommandResponse> HandleAsync(RefreshCaseSummaryCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Apos);
            // Read from the Apos policy row, and false when the policy id matches no row.
            var commandResponse = new RefreshCaseSummaryCommandResponse
            {
                CalcResultsAreUpToDate = await dbContext.Policies.AnyAsync(p => p.PolicyId == command.PolicyId && p.CalcResultsAreUpToDate)
            };

            var validatePolicyInformation = await _fendeVanKernel.Get<IValidatePolicyHelper>().ValidatePolicy(command.PolicyId);
            if (validatePolicyInformation != null)
            {
                commandResponse.ValidationMessages.AddRange(validatePolicyInformation.ValidationMessages);
            }

            // A null validation result is not treated as invalid. The caller's CalcResultUpToDate
            // flag leads to CalcValuesAvailable false here, while the stored flag checked next
            // leads to true.
            if (command.CalcResultUpToDate || (validatePolicyInformation != null && !validatePolicyInformation.IsValid))
            {
                commandResponse.CalcValuesAvailable = false;
                return commandResponse;
            }

            if (commandResponse.CalcResultsAreUpToDate || !command.RunCalc)
            {
                commandResponse.CalcValuesAvailable = true;
                return commandResponse;
            }

            // When CanRunCalc is false no illustration runs, but CalcFailed stays false, so the
            // post-calc steps still run. For example, RunCalc true, CanRunCalc false and a stale
            // result still get post-calc validation.
            if (command.CanRunCalc)
            {
                var runIllustrationResult = await _fendeVanKernel.Get<IRunIllustrationHelper>().RunAsync(
                    new Illustration.Commands.RunIllustrationCommand
                    {
                        PolicyId = command.PolicyId,
                    });

                // Only Error severity counts as failure, so messages of other severities leave
                // CalcFailed false.
                commandResponse.CalcFailed = runIllustrationResult.Messages.Any(m => m.MessageSeverity == MessageSeverity.Error);
            }

            // A failed run skips adjustment and post-calc validation, yet the method still reports
            // CalcValuesAvailable true below.
            if (!commandResponse.CalcFailed)
            {
                var policyPostCalcHelper = _fendeVanKernel.TryGet<IPolicyPostCalcAdjustmentAndNotificationHelper>();
                if (policyPostCalcHelper != null)
                {
                    commandResponse.ValidationMessages.AddRange(
                        await policyPostCalcHelper.AdjustAndNotifyAsync(command.PolicyId, dbContext, command.ConnectionId));
                }

                // The policy is loaded again from the same context after the adjustment helper,
                // and checked against the post-calc rule set.
                var validationFailures =
                    (await dbContext.Policies.Where(p => p.PolicyId == command.PolicyId).FirstOrDefaultAsync())
                        .ValidateEntityAsync(_validationRulesProvider.GetPostCalcValidationsRules());

                var errors = await _validationResultHelper.GetValidationErrorsAsync(validationFailures);

                var validationMessages = _validationResultHelper.ConvertToValidationMessages(errors);
                // Post-calc messages are merged into those already on the response instead of
                // being appended as a second set.
                _fendeVanKernel.Get<IValidationMessageMergeHelper>().MergeValidationMessage(commandResponse.ValidationMessages, validationMessages);

                if (validatePolicyInformation != null)
                {
                    // Recomputed after the run so the response reflects the new calculation rather
                    // than the flag read at the start. It is skipped when no policy validation
                    // result was returned.
                    commandResponse.CalcResultsAreUpToDate = await _fendeVanKernel.TryGet<IIllustrationResponseUpToDateHelper>().UpToDateAsync(
                        new IllustrationResponseInformation { PolicyId = command.PolicyId });                
                }
            }

            commandResponse.CalcValuesAvailable = true;

            return commandResponse;
        }
    }
}
