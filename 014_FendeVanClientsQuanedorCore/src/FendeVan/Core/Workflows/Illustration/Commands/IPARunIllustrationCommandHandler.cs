/*
 * Runs an illustration calculation for one policy as a chain of mediator requests. The chain marks
 * the policy's calculation results as up to date, builds the request document, sends it to the
 * illustration server, saves the server response and then caches the saved result. When
 * generation, processing or saving fails, the step logs the policy id, sets the flag back to false
 * and returns a response carrying one error message, so later steps are skipped. The illustration
 * server and the response cache are resolved from the kernel when they are used rather than
 * injected.
 */
using Common.Logging;
using Ninject;
using ShortBus;
using System;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Illustration.Commands
{
    using Infrastructure.Interceptors;
    using Engine.Library.Interface;
    using Engines.Adjustment.Helpers;
    using Models.DatabaseContexts;
    using Models.Messages;
    using Repositories.Services;
    using Workflows.Common.Responses;
    using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Extensions;
    using FendeVan.Core.Engines.UsageMetrics.Constants;
    using FendeVan.Core.Workflows.Policies.Commands;
    using FendeVan.Core.Workflows.Illustration.Queries;

    public class IPARunIllustrationCommandHandler : IAsyncRequestHandler<RunIllustrationCommand, CommandResponse>
    {
        private readonly ILog _log = LogManager.GetLogger<IPARunIllustrationCommandHandler>();
        private readonly IAdjustmentHelper _adjustmentHelper;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IKernel _kernel;
        private readonly IMediator _mediator;
        private const string _xpathListeMessage = "//Message";
        private const string _elementNoMessage = "NoMessage";
        private const string _elementSeverite = "Severite";

        public IPARunIllustrationCommandHandler(IFendeVanDbContextFactory dbContextFactory,
                                                IMediator mediator,
                                                IKernel kernel,
                                                IAdjustmentHelper adjustmentHelper,
                                                ICurrentInformationService currentInformationService)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _kernel = kernel;
            _adjustmentHelper = adjustmentHelper;
            _currentInformationService = currentInformationService;
        }

        #region "Private methods"
        [Logging]
        [Timing(UsageMetricType.IllustrationHandleAsync)]
        public async Task<CommandResponse> HandleAsync(RunIllustrationCommand command)
        {
            CommandResponse commandResponse = new CommandResponse();

            // Set before any work starts; each error branch below undoes it by sending false.
            await SetCalcResultsFlag(command.PolicyId, true);

            // The quick compare flag selects the calculation key string here and is passed again
            // to the save step, so both steps treat the run as the same kind of request.
            var createIllustrationRequestCommandResponse = await _mediator.RequestAsync(new CreateIllustrationRequestCommand
            {
                PolicyId = command.PolicyId,
                IllustrationStopYears = command.IllustrationStopYears,
                GenerateMultipleScenarios = command.GenerateMultipleScenarios,
                CalcRequestKey = command.IsQuickCompareReportRequest ? "QuickCompareReportRequest" : "IllustrationRequest"
            });

            // Fails both when the response reports an error and when its data says request
            // generation was unsuccessful.
            if (createIllustrationRequestCommandResponse.HasError() || !createIllustrationRequestCommandResponse.Data.IsRequestGenerationWasSuccessful)
            {
                _log.ErrorFormat("Error generating illustrationRequest for policyId : {0}", command.PolicyId);
                await SetCalcResultsFlag(command.PolicyId, false);
                commandResponse.Messages.Add(new Message("RunIllustrationCommand", MessageSeverity.Error, "ErrorGeneratingIllustrationRequest"));
                return commandResponse;
            }

            // Resolved from the kernel on each run.
            IIllustrationServer illustrationServer = _kernel.Get<IIllustrationServer>();
            _log.Debug("Processing illustration request");
            var illustrationResponse = await illustrationServer.ProcessIllustrationRequest(createIllustrationRequestCommandResponse.Data.RequestDocument);

            // Server failures come back through IsProcessSuccessful rather than as a thrown
            // exception; ProcessException is passed to the log together with the policy id.
            if (!illustrationResponse.IsProcessSuccessful)
            {
                _log.Error(string.Format("Error running illustrationRequest on the illustrationServer for policyId : {0}", command.PolicyId), illustrationResponse.ProcessException);
                await SetCalcResultsFlag(command.PolicyId, false);
                commandResponse.Messages.Add(new Message("RunIllustrationCommand", MessageSeverity.Error, "ErrorRunningIllustration"));
                return commandResponse;
            }

            // The raw server response is saved first, because the cache refresh below reads the
            // stored result back through IllustrationResponseQuery.
            var saveIllustrationResponseCommandResponse = await _mediator.RequestAsync(new SaveIllustrationResponseCommand
            {
                PolicyId = command.PolicyId,
                Response = illustrationResponse.Response,
                IsQuickCompareReportResponse = command.IsQuickCompareReportRequest
            });

            if (saveIllustrationResponseCommandResponse.HasError())
            {
                _log.ErrorFormat("Error saving the illustrationResponse for policyId : {0}", command.PolicyId);
                await SetCalcResultsFlag(command.PolicyId, false);
                commandResponse.Messages.Add(new Message("RunIllustrationCommand", MessageSeverity.Error, "ErrorSavingIllustrationResponse"));
                return commandResponse;
            }

            // Mettre à jour le CurrentInformationService
            await UpdateCurrentInformationService(command.PolicyId);

            return commandResponse;
        }

        /// <summary>
        /// Sends UpdatePolicyCalcFlagCommand and returns true when its response has no error; the
        /// callers in this class await it but ignore the result, so a failed flag update does not
        /// stop the run.
        /// </summary>
        private async Task<bool> SetCalcResultsFlag(int policyId, bool calcResultsAreUpToDate)
        {
            var updatePolicyCommandResponse = await _mediator.RequestAsync(new UpdatePolicyCalcFlagCommand { PolicyId = policyId, CalcResultsAreUpToDate = calcResultsAreUpToDate });
            return !updatePolicyCommandResponse.HasError();
        }

        /// <summary>
        /// Reads the stored illustration response back through the mediator and, when that query
        /// has no error, stores it in the calc response cache under the policy id. On a query error
        /// the cache is left unchanged and nothing is reported to the caller.
        /// </summary>
        private async Task UpdateCurrentInformationService(int policyId)
        {
            var illustrationResponseQuery = await _mediator.RequestAsync(new IllustrationResponseQuery { PolicyId = policyId });
            if (!illustrationResponseQuery.HasQueryError())
            {
                _kernel.Get<Engines.Illustration.Responses.Caches.ICalcResponseCache>().Set(policyId, illustrationResponseQuery.Data);
            }
        }
        #endregion
    }
}
