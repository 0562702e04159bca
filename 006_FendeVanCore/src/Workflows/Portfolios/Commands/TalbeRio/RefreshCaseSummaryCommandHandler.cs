/*
 * Refreshes a policy's case summary: it validates the case and then either reruns the illustration
 * calculation or only revalidates against the stored results. A calculation runs only when the
 * command allows it, the case is valid, and the stored results are stale or a rerun is forced.
 * ExecuteCalc reports a failed run as one sentinel message, keyed "RunIllustrationCommandError"
 * with EntityType.None. HandleAsync removes that message from the output and turns it into
 * CalcFailed. Every path ends with CalcValuesAvailable set to true.
 */
using AutoMapper;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Workflows.Illustration.Commands.Helpers;
using FendeVan.Core.Workflows.Policies;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.Validation.Commands;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Workflows.Validation.Helpers;
using FendeVan.Core.Infrastructure.AutoMapper;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using log4net;
using Newtonsoft.Json;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Engines.UsageMetrics.Constants;
using FendeVan.Core.Infrastructure.Interceptors;
using System.Web.Caching;
using FendeVan.Core.Workflows.Transactions.Queries;
using FendeVan.Core.Workflows.Persistence.Queries;

namespace FendeVan.Core.Workflows.Portfolios.Commands.TalbeRio
{
    /// <summary>
    /// This handler is bound under the name "TalbeRio", so it is the one used when that binding
    /// name is requested.
    /// </summary>
    [Bind("TalbeRio")]
    public class RefreshCaseSummaryCommandHandler : IAsyncRequestHandler<RefreshCaseSummaryCommand, RefreshCaseSummaryCommandResponse>
    {
        private readonly IValidateCaseHelper _validateCaseHelper;
        private readonly IPolicyPostCalcAdjustmentAndNotificationHelper _policyPostCalcAdjustmentAndNotificationHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IRunIllustrationHelper _runIllustrationHelper;
        private readonly ILog _log = LogManager.GetLogger(typeof(RefreshCaseSummaryCommandHandler));

        public RefreshCaseSummaryCommandHandler(
            IValidateCaseHelper validateCaseHelper,
            IPolicyPostCalcAdjustmentAndNotificationHelper policyPostCalcAdjustmentAndNotificationHelper,
            IFendeVanDbContextFactory dbContextFactory,
            IRunIllustrationHelper runIllustrationHelper)
        {
            _validateCaseHelper = validateCaseHelper;
            _policyPostCalcAdjustmentAndNotificationHelper = policyPostCalcAdjustmentAndNotificationHelper;
            _dbContextFactory = dbContextFactory;
            _runIllustrationHelper = runIllustrationHelper;
        }

        [Timing(UsageMetricType.RunCalcTime)]
        [Logging]
        public async Task<RefreshCaseSummaryCommandResponse> HandleAsync(RefreshCaseSummaryCommand command)
        {
            var commandResponse = new RefreshCaseSummaryCommandResponse();
            var dbContext = _dbContextFactory.Get(SchemaName.Main);

            var errorMessages = await _validateCaseHelper.ValidateCase(command.PolicyId);
            var caseIsValid = !errorMessages.Any();
            // AnyAsync also gives false when no policy with this id exists, so a missing policy
            // counts as having stale results.
            var calcResultsAreUpToDate = await dbContext.Policies.AnyAsync(p => p.PolicyId == command.PolicyId && p.CalcResultsAreUpToDate);

            if (!caseIsValid)
            {
                commandResponse.ValidationMessages.AddRange(errorMessages);
            }

            // Example: CanRunCalc true, valid case, stored results current, RunCalc false gives no
            // calculation; the else branch revalidates and reports CalcResultsAreUpToDate as true.
            // With RunCalc true, the calculation runs anyway.
            if (command.CanRunCalc && caseIsValid && (!calcResultsAreUpToDate || command.RunCalc))
            {
                var calcResults = await ExecuteCalc(command.PolicyId, command.ConnectionId, dbContext);
                // The sentinel is filtered out by its key and EntityType together, so other
                // messages with EntityType.None are dropped as well and never reach the caller.
                commandResponse.ValidationMessages.AddRange(calcResults.Where(vm => vm.EntityType != EntityType.None && vm.Key != "RunIllustrationCommandError").ToList());
                // CalcFailed is true only if the sentinel is present. In that case ExecuteCalc
                // returns early, so no post-calc adjustment or revalidation messages come back.
                commandResponse.CalcFailed = calcResults.Any(vm => vm.EntityType == EntityType.None && vm.Key == "RunIllustrationCommandError");
                commandResponse.CalcResultsAreUpToDate = !commandResponse.CalcFailed;
            }
            else
            {
                // This branch runs when calculation is not allowed, the case is invalid, or
                // results are current and no rerun was asked for. For an invalid case, the
                // results-based messages are added after the earlier validation errors.
                var validateFromCalcResponse = await _validateCaseHelper.ValidateCaseFromCalc(command.PolicyId, command.ConnectionId);
                commandResponse.ValidationMessages.AddRange(validateFromCalcResponse.ValidationMessages);
                commandResponse.CalcResultsAreUpToDate = calcResultsAreUpToDate;
            }

            commandResponse.CalcValuesAvailable = true;

            return commandResponse;
        }

        private async Task<List<ValidationMessage>> ExecuteCalc(int policyId, string connectionId, IFendeVanDbContext dbContext)
        {
            var validationMessages = new List<ValidationMessage>();

            // GenerateMultipleScenarios is set to true on every run from this handler.
            var runIllustrationResult = await _runIllustrationHelper.RunAsync(new RunIllustrationCommand
            {
                PolicyId = policyId,
                GenerateMultipleScenarios = true
            });

            // A single Error-severity message from the illustration stops processing; warnings and
            // lower severities let it continue.
            if (runIllustrationResult.Messages.Any(m => m.MessageSeverity == MessageSeverity.Error))
            {
                validationMessages.Add(new ValidationMessage { Key = "RunIllustrationCommandError", EntityType = EntityType.None });
                return validationMessages;
            }

            // The adjustment and notification step runs before revalidation, so
            // ValidateCaseFromCalc checks the adjusted results; connectionId is passed on to it.
            await _policyPostCalcAdjustmentAndNotificationHelper.AdjustAndNotifyAsync(policyId, dbContext, connectionId);

            var validateFromCalcResponse = await _validateCaseHelper.ValidateCaseFromCalc(policyId, connectionId);
            validationMessages.AddRange(validateFromCalcResponse.ValidationMessages);

            return validationMessages;
        }
    }
}
