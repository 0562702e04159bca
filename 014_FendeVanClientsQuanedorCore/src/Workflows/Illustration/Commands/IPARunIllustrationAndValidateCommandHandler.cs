/*
 * Runs a policy's calculation when needed and then validates the policy after calculation. It
 * loads the policy through PolicyQuery. If the stored results are stale, or the caller did not ask
 * to skip, it runs AdjustEntityPreCalcCommand and then RunIllustrationCommand. A failed
 * calculation either rethrows its exception or returns its messages, and validation is skipped in
 * both cases. Otherwise ValidatePolicyPostCalcCommand supplies IsValidCase and the messages.
 */
using System;
using System.Data.Entity;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using ShortBus;
using FendeVan.Core.Tools;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Core.Workflows.Policies.Commands;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Extensions;
using static FendeVan.Shared.Infrastructure.Extensions.ResponseExtensions;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using Common.Logging;
using FendeVan.Core.Tools.Interfaces;
using System.Security.Claims;
using FendeVan.Core.Workflows.Common.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Commands;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Illustration.Commands;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands
{
    /// <summary>
    /// Depends only on the mediator; every step is sent as a request and no database context is
    /// used directly.
    /// </summary>
    public class IPARunIllustrationAndValidateCommandHandler : IAsyncRequestHandler<IPARunIllustrationAndValidateCommand,IPARunIllustrationAndValidateCommandResponse>
    {
        private readonly IMediator _mediator;

        private readonly ILog _log = LogManager.GetLogger(typeof(IPARunIllustrationAndValidateCommandHandler));

        public IPARunIllustrationAndValidateCommandHandler(IMediator mediator)
        {
            this._mediator = mediator;
        }

        [Logging]
        public virtual async Task<IPARunIllustrationAndValidateCommandResponse> HandleAsync(IPARunIllustrationAndValidateCommand command)
        {
            var commandResponse = new IPARunIllustrationAndValidateCommandResponse();

            //Get Policy Case Data
            var caseInformation = await _mediator.RequestThrowAsync(new PolicyQuery()
            {
                PolicyId = command.PolicyId
            });

            // Calculation is skipped only when both values are true. CalcResultsAreUpToDate = true
            // with SkipCalcIfUpToDate = true skips it; true with false still recalculates; false
            // always recalculates. The create handler sets CalcResultsAreUpToDate to false, which
            // forces this branch.
            if (!caseInformation.Data.CalcResultsAreUpToDate || !command.SkipCalcIfUpToDate)
            {
                //Adjustment
                var postCalcAdjustmentResponse = await _mediator.RequestThrowAsync(new AdjustEntityPreCalcCommand
                {
                    PolicyId = command.PolicyId,
                    ConnectionId = command.ConnectionId
                });

                //call calculation
                var runIllustrationCommandResponse = await _mediator.RequestAsync(new RunIllustrationCommand()
                {
                    PolicyId = command.PolicyId,
                    GenerateMultipleScenarios = command.GenerateMultipleScenarios,
                    IsQuickCompareReportRequest = command.IsQuickCompareReportRequest
                });

                //Check Response
                if (runIllustrationCommandResponse.HasError())
                {
                    _log.Debug("Error on calc execution.");
                    // With no response data there are no messages to return, so the captured
                    // exception is rethrown instead.
                    if (runIllustrationCommandResponse.Data == null)
                    {
                        // ExceptionDispatchInfo rethrows the original exception with its original
                        // stack trace, not a new one from this method.
                        ExceptionDispatchInfo.Capture(runIllustrationCommandResponse.Exception).Throw();
                    }
                    // Calculation messages are returned and IsValidCase stays false, because the
                    // early return skips validation.
                    commandResponse.Messages.AddRange(runIllustrationCommandResponse.Data.Messages);
                    return commandResponse;
                }
            }


            // Reached either after a successful calculation or when calculation was skipped as up
            // to date.
            var ValidatePolicyCommandResponse = await _mediator.RequestThrowAsync(new ValidatePolicyPostCalcCommand
            {
                PolicyId = command.PolicyId
            });

            commandResponse.IsValidCase = ValidatePolicyCommandResponse.Data.IsValid;
            commandResponse.Messages.AddRange(ValidatePolicyCommandResponse.Data.Messages);

            return commandResponse;
        }


    }
}
