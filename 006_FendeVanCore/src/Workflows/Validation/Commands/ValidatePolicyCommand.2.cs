using System.Threading.Tasks;
using FluentValidation.Results;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Engines.Validation.Rules;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Workflows.Validation.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using ShortBus;

namespace FendeVan.Core.Workflows.Validation.Commands
{
    public class ValidatePolicyCommand : IAsyncRequest<ValidatePolicyCommandResponse>
    {
        public int PolicyId { get; set; }
    }

    /// <summary>
    /// Runs the full rule-set validation for one policy.
    /// </summary>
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
            var validationResult =
                await
                    _fendeVanKernel.Get<IValidatePolicyHelper>().ValidatePolicy(command.PolicyId);

            // PolicyId is not copied, so it stays 0 in the response.
            return new ValidatePolicyCommandResponse(){IsValid = validationResult.IsValid, Messages = validationResult.Messages, ValidationMessages = validationResult.ValidationMessages};
        }
    }

    public class ValidatePolicyCommandResponse : CommandResponseWithValidation
    {
        public int PolicyId { get; set; }
        public bool IsValid { get; set; }
    }
}
