/*
 * Holds two request and handler pairs that both answer with ValidatePolicyCommandResponse. The
 * pre-save handler validates only a portfolio, against a rule set chosen by the save mode, and
 * takes the portfolio from the command or else from the stored policy. The other handler hands
 * full policy validation to the policy helper resolved from the kernel and copies its validity and
 * both message lists into the response.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Validation.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using ShortBus;
using FluentValidation.Results;
using FendeVan.Core.Engines.Validation.Rules;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Workflows.Validation.Commands
{
    /// <summary>
    /// Portfolio is optional; when it is null the handler falls back to the portfolio of the stored
    /// policy with PolicyId.
    /// </summary>
    public class ValidatePolicyPreSaveCommand : IAsyncRequest<ValidatePolicyCommandResponse>
    {
        public Portfolio Portfolio { get; set; }
        public bool SaveAs { get; set; }
        public int PolicyId { get; set; }
    }

    [Bind]
    public class ValidatePolicyPreSaveCommandHandler : IAsyncRequestHandler<ValidatePolicyPreSaveCommand, ValidatePolicyCommandResponse>
    {
        private readonly IValidationResultHelper _validationResultHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public ValidatePolicyPreSaveCommandHandler(IFendeVanDbContextFactory dbContextFactory, IValidationResultHelper validationResultHelper)
        {
            _dbContextFactory = dbContextFactory;
            _validationResultHelper = validationResultHelper;
        }

        [Logging]
        public virtual async Task<ValidatePolicyCommandResponse> HandleAsync(ValidatePolicyPreSaveCommand command)
        {
            // Uses the Central schema context for the policy lookup.
            var dbContext = _dbContextFactory.Get(SchemaName.Central);
            var commandResponse = new ValidatePolicyCommandResponse
            {
                PolicyId = command.PolicyId,
            };

            // The policy is looked up even when the command supplies a portfolio; the result is
            // null if no policy matches.
            var policyEntity = await dbContext.Policies.FirstOrDefaultAsync(p => p.PolicyId == command.PolicyId);
            // The command's portfolio takes priority; the stored one is used only when the command
            // has none.
            var portfolio = command.Portfolio ?? policyEntity?.Portfolio;
            // With no portfolio from either source, a general error Message is returned, IsValid
            // keeps its default false and ValidationMessages stays empty.
            if (portfolio == null)
            {
                commandResponse.Messages.Add(new Message("ValidateCase", MessageSeverity.Error, "Error Validating Case"));
                return commandResponse;
            }

            // The rule set name follows SaveAs: true selects "PortfolioSaveAs", false selects
            // "PortfolioSave".
            var validationTasks = portfolio.ValidateEntityAsync(new[] { command.SaveAs ? "PortfolioSaveAs" : "PortfolioSave" });
            var errors = await _validationResultHelper.GetValidationErrorsAsync(validationTasks);
            // Any returned failure, whatever its type, makes the response invalid here, unlike the
            // policy helper, which lets warnings through.
            commandResponse.IsValid = !errors.Any();
            commandResponse.ValidationMessages.AddRange(_validationResultHelper.ConvertToValidationMessages(errors));

            return commandResponse;
        }
    }

    public class ValidatePolicyCommand : IAsyncRequest<ValidatePolicyCommandResponse>
    {
        public int PolicyId { get; set; }
    }

    [Bind]
    public class ValidatePolicyCommandHandler : IAsyncRequestHandler<ValidatePolicyCommand, ValidatePolicyCommandResponse>
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public ValidatePolicyCommandHandler(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public virtual async Task<ValidatePolicyCommandResponse> HandleAsync(ValidatePolicyCommand command)
        {
            // The helper is resolved from the kernel on each call.
            var validationResult =
                await
                    _fendeVanKernel.Get<IValidatePolicyHelper>().ValidatePolicy(command.PolicyId);

            return new ValidatePolicyCommandResponse(){IsValid = validationResult.IsValid, Messages = validationResult.Messages, ValidationMessages = validationResult.ValidationMessages};
        }
    }

    /// <summary>
    /// Response shared by the pre-save and the full policy validation handlers.
    /// </summary>
    public class ValidatePolicyCommandResponse : CommandResponseWithValidation
    {
        public int PolicyId { get; set; }
        public bool IsValid { get; set; }
    }
}
