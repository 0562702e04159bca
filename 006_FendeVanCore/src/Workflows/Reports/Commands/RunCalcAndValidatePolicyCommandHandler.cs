/*
 * Validates a policy and then chooses one of two paths. When calculation is enabled and the
 * current agent holds a "Run Calc" permission, it runs the illustration with full-case validation
 * and asks it to skip the calculation if results are already current. Otherwise it reports the
 * policy's stored up-to-date flag as IsValid. Unlike the save-and-run handler, this handler saves
 * no portfolio and forwards the connection id and the scenario option. IsValid and Adjusted stay
 * false on every early exit.
 */
using System;
using System.Configuration;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Workflows.Validation.Helpers;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    [Bind]
    public class RunCalcAndValidatePolicyCommandHandler : IAsyncRequestHandler<RunCalcAndValidatePolicyCommand, RunCalcAndValidatePolicyCommandResponse>
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IMediator _mediator;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public RunCalcAndValidatePolicyCommandHandler(IFendeVanKernel fendeVanKernel, IMediator mediator,
            ICurrentInformationService currentInformationService, IFendeVanDbContextFactory dbContextFactory)
        {
            _fendeVanKernel = fendeVanKernel;
            _mediator = mediator;
            _currentInformationService = currentInformationService;
            _dbContextFactory = dbContextFactory;
        }

        public async Task<RunCalcAndValidatePolicyCommandResponse> HandleAsync(RunCalcAndValidatePolicyCommand command)
        {
            var commandResponse = new RunCalcAndValidatePolicyCommandResponse();
            // The up-to-date flag is read before validation. FirstAsync throws
            // InvalidOperationException when no policy with this id exists in staging.
            var areCalcResultsAvailable = await _dbContextFactory.Get(SchemaName.StagingSchemaName).Policies
                .Where(p => p.PolicyId == command.PolicyId).Select(p => p.CalcResultsAreUpToDate).FirstAsync();
            var validateCommandHelper = _fendeVanKernel.Get<IValidatePolicyHelper>();
            var validatePolicyResult = await validateCommandHelper.ValidatePolicy(command.PolicyId);
            // An invalid policy returns with IsValid false and ignores the flag read above.
            if (!validatePolicyResult.IsValid)
            {
                return commandResponse;
            }

            var agent = await _currentInformationService.GetCurrentAgent();

            // The calculation runs only when DisableCalc is not true and some role holds "Run
            // Calc". A missing setting counts as not disabled.
            if (!Convert.ToBoolean(ConfigurationManager.AppSettings["DisableCalc"]) &&
                agent.Roles.Any(role => role.Permissions.Any(p => p.Name == "Run Calc")))
            {
                var runIllustrationAndValidateFullCaseCommand = new RunIllustrationAndValidateFullCaseCommand
                {
                    PolicyId = command.PolicyId,
                    GenerateMultipleScenarios = command.GenerateMultipleScenarios,
                    ConnectionId = command.ConnectionId,
                    SkipCalcIfUpToDate = true
                };

                var runIllustrationAndValidateFullCaseCommandResponse =
                    await _mediator.RequestAsync(
                        runIllustrationAndValidateFullCaseCommand);
                if (runIllustrationAndValidateFullCaseCommandResponse.HasException())
                {
                    return commandResponse;
                }

                // On error the run's Messages are copied to the response and IsValid stays false.
                if (runIllustrationAndValidateFullCaseCommandResponse.HasError())
                {
                    commandResponse.Messages = runIllustrationAndValidateFullCaseCommandResponse.Data.Messages;
                    return commandResponse;
                }

                commandResponse.IsValid = runIllustrationAndValidateFullCaseCommandResponse.Data.IsValidCase;
                // Adjusted is set only on this path.
                commandResponse.Adjusted = runIllustrationAndValidateFullCaseCommandResponse.Data.Adjusted;
            }
            else
            {
                // The fallback path reports the up-to-date flag read at the start as validity.
                commandResponse.IsValid = areCalcResultsAvailable;
                return commandResponse;
            }

            return commandResponse;
        }
    }
}
