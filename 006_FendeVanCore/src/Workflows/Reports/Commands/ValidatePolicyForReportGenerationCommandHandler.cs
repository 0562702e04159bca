namespace FendeVan.Core.Workflows.Reports.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;
    using System.Threading.Tasks;
    using FendeVan.Core.Models.Constants;
    using FendeVan.Core.Repositories.Services;
    using FendeVan.Core.Workflows.Validation.Helpers;
    using FendeVan.Core.Workflows.Illustration.Queries.Helpers;
    using FendeVan.Core.Workflows.Illustration.Commands;
    using FendeVan.Core.Workflows.Illustration.Common;
    using FendeVan.Core.Workflows.Reports.Notifications;
    using FendeVan.Shared.Infrastructure.Ninject;
    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
    using FendeVan.Core.Workflows.Agents.Common;
    using FendeVan.Core.Workflows.Common.Responses;
    using ShortBus;

    /// <summary>ValidatePolicyForReportGenerationCommandHandler</summary>
    [Bind]
    public class ValidatePolicyForReportGenerationCommandHandler : IAsyncRequestHandler<ValidatePolicyForReportGenerationCommand, ValidatePolicyForReportGenerationCommandResponse>
    {
        private readonly IMediator _mediator;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IValidateCaseHelper _validateCaseHelper;

        /// <summary>Initializes a new instance of the <see cref="ValidatePolicyForReportGenerationCommandHandler"/> class.</summary>
        /// <param name="mediator">The mediator.</param>
        /// <param name="currentInformationService">The current information service.</param>
        /// <param name="fendeVanKernel">The fendevan kernel.</param>
        /// <param name="validateCaseHelper">The validate case helper.</param>
        public ValidatePolicyForReportGenerationCommandHandler(IMediator mediator, ICurrentInformationService currentInformationService, IFendeVanKernel fendeVanKernel, IValidateCaseHelper validateCaseHelper)
        {
            this._mediator = mediator;
            this._currentInformationService = currentInformationService;
            this._fendeVanKernel = fendeVanKernel;
            this._validateCaseHelper = validateCaseHelper;
        }

        /// <summary>Handles the specified command.</summary>
        /// <param name="command">The command.</param>
        /// <returns>The task result contains the validate policy for report generation command response</returns>
        public virtual async Task<ValidatePolicyForReportGenerationCommandResponse> HandleAsync(ValidatePolicyForReportGenerationCommand command)
        {
            // The response starts with IsValid false, so every early return below reports an
            // invalid policy.
            ValidatePolicyForReportGenerationCommandResponse commandResponse = new ValidatePolicyForReportGenerationCommandResponse();
            // The checks run cheapest first and stop at the first failure, so the calculation in
            // the last step only runs for a case that passed the earlier checks.
            if (!await this.ValidatePolicy(command))
            {
                return commandResponse;
            }

            if (!await this.ValidateCalcIfUpToDate(command))
            {
                return commandResponse;
            }

            if (!await this.RunCalcAndValidatePolicy(command))
            {
                return commandResponse;
            }

            commandResponse.IsValid = true;
            return commandResponse;
        }

        /// <summary>Validates the policy.</summary>
        /// <param name="command">The command.</param>
        /// <returns>A Task.</returns>
        protected virtual async Task<bool> ValidatePolicy(ValidatePolicyForReportGenerationCommand command)
        {
            // Any validation message at all fails the policy, whatever its severity; an empty list
            // passes.
            List<Validation.Common.ValidationMessage> validationMessages = await this._validateCaseHelper.ValidateCase(command.PolicyId);
            return !validationMessages.Any();
        }

        /// <summary>Validates the calc if up to date.</summary>
        /// <param name="command">The command.</param>
        /// <returns>A Task.</returns>
        protected virtual async Task<bool> ValidateCalcIfUpToDate(ValidatePolicyForReportGenerationCommand command)
        {
            // When the stored illustration is not up to date for all scenarios at full level, this
            // step passes and leaves the check to the fresh calculation in
            // RunCalcAndValidatePolicy.
            bool upToDate = await this._fendeVanKernel.Get<IIllustrationResponseUpToDateHelper>().UpToDateAsync(new IllustrationResponseInformation { PolicyId = command.PolicyId, IllustrationLevel = IllustrationLevel.AllScenariosFull });
            if (!upToDate)
            {
                return true;
            }

            // Only an up-to-date result is validated here, so stale calculation output never
            // decides validity.
            var validationCommandResponse = await this._validateCaseHelper.ValidateCaseFromCalc(command.PolicyId, command.ConnectionId);
            return validationCommandResponse.IsValid;
        }
        
        /// <summary>Runs the calc and validate policy.</summary>
        /// <param name="command">The command.</param>
        /// <returns>True if the policy is valid, false otherwise.</returns>
        protected virtual async Task<bool> RunCalcAndValidatePolicy(ValidatePolicyForReportGenerationCommand command)
        {
            AgentInformation agentInformation = await this._currentInformationService.GetCurrentAgent();
            bool isValid = true;
            // A missing or empty DisableCalc setting converts to false, so the calculation runs by
            // default.
            bool executeCalcFlag = !Convert.ToBoolean(ConfigurationManager.AppSettings["DisableCalc"]);
            // An agent without the "Run Calc" permission on any role skips the calculation, and
            // isValid stays true.
            bool runCalcByRoles = agentInformation.Roles.Any(role => role.Permissions.Any(p => p.Name == "Run Calc"));

            // Run Calc is not going to be called if the "Disabled Calc" flag from web.config is set.
            // Check if user has the Permission to run calc, if not, pass the validation
            if (executeCalcFlag && runCalcByRoles)
            {
                // SkipCalcIfUpToDate lets the engine reuse a current result instead of
                // recalculating.
                var combinedCommandResponse = await this._mediator.RequestAsync(new RunIllustrationAndValidateFullCaseCommand { PolicyId = command.PolicyId, GenerateMultipleScenarios = true, ConnectionId = command.ConnectionId, SkipCalcIfUpToDate = true });
                isValid = combinedCommandResponse.Data.IsValidCase;

                // Notify reports done if the notification is sent as part of batch
                if (!string.IsNullOrEmpty(command.ConnectionId))
                {
                    // This is sent only when a connection id was given, and only after the
                    // calculation has completed.
                    await this._mediator.NotifyAsync(new ReportGeneratedNotification { PolicyId = command.PolicyId, ConnectionId = command.ConnectionId });
                }
            }

            return isValid;
        }
    }
}
