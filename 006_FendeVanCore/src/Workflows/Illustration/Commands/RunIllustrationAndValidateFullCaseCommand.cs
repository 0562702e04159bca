/*
 * Runs the illustration calculation for a policy when needed, then validates the whole policy
 * through the mediator. The handler resolves an up-to-date helper and a level helper from the
 * kernel, and the level is derived from the multiple-scenarios flag. A calc that reports an error
 * ends the handler early: with no calc data the calc exception is rethrown, and otherwise its
 * messages are returned without validation. When validation runs, its verdict, messages and
 * adjusted flag are copied into the response.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Illustration.Commands.Helpers;
using FendeVan.Core.Workflows.Illustration.Common;
using FendeVan.Core.Workflows.Illustration.Queries.Helpers;
using FendeVan.Core.Workflows.Validation.Commands;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Common.Responses;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.Illustration.Commands
{
    [Bind]
    public class RunIllustrationAndValidateFullCaseCommandHandler : IAsyncRequestHandler<RunIllustrationAndValidateFullCaseCommand, RunIllustrationAndValidateFullCaseCommandResponse>
    {
        private readonly IMediator _mediator;
        private readonly IFendeVanKernel _fendeVanKernel;
        /// <summary>
        /// The logger is named after the declaring type, this handler.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public RunIllustrationAndValidateFullCaseCommandHandler(IMediator mediator, IFendeVanKernel fendeVanKernel)
        {
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public virtual async Task<RunIllustrationAndValidateFullCaseCommandResponse> HandleAsync(RunIllustrationAndValidateFullCaseCommand command)
        {
            var commandResponse = new RunIllustrationAndValidateFullCaseCommandResponse();
            var illustrationResponseUpToDateHelper = _fendeVanKernel.Get<IIllustrationResponseUpToDateHelper>();
            var illustrationLevelHelper = _fendeVanKernel.Get<IIllustrationLevelHelper>();
            var information = new IllustrationResponseInformation
            {
                PolicyId = command.PolicyId,
                IllustrationLevel = await illustrationLevelHelper.Convert(command.GenerateMultipleScenarios, null)
            };
            // The calc is skipped only when results are up to date and the caller set
            // SkipCalcIfUpToDate. For example, up to date with the flag true skips the calc, but
            // up to date with the flag false still runs it. The up-to-date check is awaited in
            // both cases.
            if ((await illustrationResponseUpToDateHelper.UpToDateAsync(information)) == false || command.SkipCalcIfUpToDate == false)
            {
                _log.Debug("Running calc for reports.");
                var calcResponse = await _mediator.RequestAsync(new RunIllustrationCommand
                {
                    PolicyId = command.PolicyId,
                    GenerateMultipleScenarios = command.GenerateMultipleScenarios,
                    IsQuickCompareReportRequest = command.IsQuickCompareReportRequest,
                    ConnectionId = command.ConnectionId
                });

                if (calcResponse.HasError())
                {
                    _log.Debug("Error on calc execution.");
                    if (calcResponse.Data == null)
                    {
                        // ExceptionDispatchInfo rethrows the calc's exception with its original
                        // stack trace, since there are no messages to return.
                        ExceptionDispatchInfo.Capture(calcResponse.Exception).Throw();
                    }
                    commandResponse.Messages.AddRange(calcResponse.Data.Messages);
                    // The handler returns before validation, so IsValidCase and Adjusted keep
                    // their false defaults.
                    return commandResponse;
                }
            }

            // Validation is reached both after a successful calc and when the calc was skipped.
            _log.Debug("Validating case after calc.");
            var validateFullPolicyResponse = await _mediator.RequestThrowAsync(new ValidateFullPolicyCommand
            {
                PolicyId = command.PolicyId,
                ConnectionId = command.ConnectionId,
            });

            _log.Debug("Case validate:" + validateFullPolicyResponse.IsValid);
            commandResponse.IsValidCase = validateFullPolicyResponse.IsValid;
            commandResponse.Messages.AddRange(validateFullPolicyResponse.Messages);
            commandResponse.Adjusted = validateFullPolicyResponse.Adjusted;

            return commandResponse;
        }
    }

    /// <summary>
    /// The skip flag matters only when stored results are already up to date.
    /// </summary>
    public class RunIllustrationAndValidateFullCaseCommand : IAsyncRequest<RunIllustrationAndValidateFullCaseCommandResponse>
    {
        public int PolicyId { get; set; }
        public bool GenerateMultipleScenarios { get; set; }
        public string ConnectionId { get; set; }
        public bool SkipCalcIfUpToDate { get; set; }
        public bool IsQuickCompareReportRequest { get; set; }
    }

    /// <summary>
    /// The validity and adjusted flags stay false when the calc step fails.
    /// </summary>
    public class RunIllustrationAndValidateFullCaseCommandResponse : CommandResponse
    {
        public bool IsValidCase { get; set; }
        public bool Adjusted { get; set; }
    }
}
