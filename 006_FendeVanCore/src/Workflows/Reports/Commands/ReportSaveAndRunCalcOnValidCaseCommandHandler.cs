/*
 * Validates a policy and then saves the current agent's portfolio from the staging schema to the
 * snapshot schema. After that it takes one of two paths. It runs the illustration with full-case
 * validation, or, when calculation is disabled or the agent lacks a "Run Calc" permission, it
 * reports whether the stored results are up to date. The save happens before the permission check,
 * so it takes place even when no calculation runs. IsValid stays false on every early exit unless
 * it is set from those results.
 */
using System;
using System.Configuration;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Workflows.Portfolios.Commands;
using FendeVan.Core.Workflows.Validation.Helpers;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    [Bind]
    public class ReportSaveAndRunCalcOnValidCaseCommandHandler : IAsyncRequestHandler<ReportSaveAndRunCalcOnValidCaseCommand, ReportSaveAndRunCalcOnValidCaseCommandResponse>
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IMediator _mediator;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public ReportSaveAndRunCalcOnValidCaseCommandHandler(IFendeVanKernel fendeVanKernel, IMediator mediator,
            ICurrentInformationService currentInformationService, IFendeVanDbContextFactory dbContextFactory)
        {
            _fendeVanKernel = fendeVanKernel;
            _mediator = mediator;
            _currentInformationService = currentInformationService;
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<ReportSaveAndRunCalcOnValidCaseCommandResponse> HandleAsync(ReportSaveAndRunCalcOnValidCaseCommand command)
        {
            var commandResponse = new ReportSaveAndRunCalcOnValidCaseCommandResponse();
            // The validation helper is resolved from the kernel on each call rather than injected.
            var validateCommandHelper = _fendeVanKernel.Get<IValidatePolicyHelper>();
            var validatePolicyResult = await validateCommandHelper.ValidatePolicy(command.PolicyId);
            // An invalid policy returns before the save, so nothing is copied to the snapshot
            // schema.
            if (!validatePolicyResult.IsValid)
            {
                return commandResponse;
            }

            var agent = await _currentInformationService.GetCurrentAgent();

            var savePortfolioCommand = new SavePortfolioCommand
            {
                AgentId = agent.AgentId,
                PortfolioId = _currentInformationService.GetPortfolioId().GetValueOrDefault(),
                CaseName = null,
                ForceSameCaseName = true,
                SourceSchema = SchemaName.StagingSchemaName,
                DestinationSchema = SchemaName.SnapshotSchemaName
            };

            await _mediator.RequestThrowAsync(savePortfolioCommand);

            // The calculation is skipped when the DisableCalc app setting is true or when no role
            // grants "Run Calc". Convert.ToBoolean treats a missing setting (null) as false and
            // throws FormatException for any text other than "true" or "false".
            if (Convert.ToBoolean(ConfigurationManager.AppSettings["DisableCalc"]) ||
                agent.Roles.Find(role => role.Permissions.Any(p => p.Name == "Run Calc")) == null)
            {
                // A fresh staging context is taken and only the CalcResultsAreUpToDate flag is
                // checked. A policy that does not exist also gives false.
                var areCalcResultsAvailable = await _dbContextFactory.Get(SchemaName.StagingSchemaName).Policies
                    .AnyAsync(p => p.PolicyId == command.PolicyId && p.CalcResultsAreUpToDate);

                commandResponse.IsValid = areCalcResultsAvailable;
                return commandResponse;
            }

            // Unlike RunCalcAndValidatePolicyCommandHandler, this run sets neither
            // SkipCalcIfUpToDate nor GenerateMultipleScenarios.
            var runIllustrationAndValidateFullCaseCommand = new RunIllustrationAndValidateFullCaseCommand
            {
                PolicyId = command.PolicyId
            };

            var runIllustrationAndValidateFullCaseCommandResponse =
                await _mediator.RequestAsync(runIllustrationAndValidateFullCaseCommand);

            // A response with an exception carries no data, so the case is reported as invalid.
            // Messages are copied when the response carries them. Otherwise IsValidCase is read
            // from Data below.
            if (runIllustrationAndValidateFullCaseCommandResponse.HasException())
            {
                return commandResponse;
            }

            // Any message at all, not only errors, ends the handler here with IsValid still false.
            if (runIllustrationAndValidateFullCaseCommandResponse.Data.Messages.Any())
            {
                commandResponse.Messages = runIllustrationAndValidateFullCaseCommandResponse.Data.Messages;
                return commandResponse;
            }

            // For example, a run with no messages and IsValidCase true gives IsValid true.
            commandResponse.IsValid = runIllustrationAndValidateFullCaseCommandResponse.Data.IsValidCase;
            return commandResponse;
        }
    }
}
