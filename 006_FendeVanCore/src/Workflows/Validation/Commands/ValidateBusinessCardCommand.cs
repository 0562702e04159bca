/*
 * Validates a business card against the "BusinessCardSave" FluentValidation ruleset. The command
 * either carries the card itself or only its ID, in which case the handler loads it from the
 * Common schema. The validators from the factory run through the validation extension, the result
 * helper turns their errors into validation messages, and the response is valid when there are no
 * errors.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Validation.Commands
{
    /// <summary>
    /// BusinessCard, when set, takes priority over BusinessCardId for choosing what is validated;
    /// BusinessCardId is still echoed in the response.
    /// </summary>
    public class ValidateBusinessCardCommand : IAsyncRequest<ValidateBusinessCardCommandResponse>
    {
        public int BusinessCardId { get; set; }
        public BusinessCard BusinessCard { get; set; }
    }

    [Bind]
    public class ValidateBusinessCardCommandHandler : IAsyncRequestHandler<ValidateBusinessCardCommand, ValidateBusinessCardCommandResponse>
    {
        private readonly IFendeVanValidatorFactory validatorFactory;
        private readonly IValidationResultHelper validationResultHelper;
        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly ILog log = LogManager.GetCurrentClassLogger();

        public ValidateBusinessCardCommandHandler(IFendeVanDbContextFactory dbContextFactory, IFendeVanValidatorFactory validatorFactory, IValidationResultHelper validationResultHelper)
        {
            this.validatorFactory = validatorFactory;
            this.validationResultHelper = validationResultHelper;
            this.dbContextFactory = dbContextFactory;
        }

        [Logging]
        [UsageMetric(Engines.UsageMetrics.Constants.UsageMetricType.WarningMessage)]
        public virtual async Task<ValidateBusinessCardCommandResponse> HandleAsync(ValidateBusinessCardCommand command)
        {
            var dbContext = dbContextFactory.Get(SchemaName.Common);
            // The ID is echoed from the command even when an attached card is validated instead.
            var commandResponse = new ValidateBusinessCardCommandResponse() { BusinessCardId = command.BusinessCardId };
            BusinessCard businessCard;
            // A card supplied on the command is validated as given, without a database read, which
            // allows checking a card that has not been stored.
            if (command.BusinessCard != null)
                businessCard = command.BusinessCard;
            else
                businessCard = await dbContext.BusinessCards.FirstOrDefaultAsync(i => i.BusinessCardId == command.BusinessCardId);

            // This only adds an error message; execution continues to the validation step below.
            if (businessCard == null)
            {
                commandResponse.Messages.Add(new Message("ValidateBusinessCard", MessageSeverity.Error, "Error Validating Case"));
            }

            //Save
            var businessCardValidators = validatorFactory.GetValidators<BusinessCard>();
            // Only rules in the BusinessCardSave ruleset are selected.
            var businessCardRulesetValidatorSelector = new FluentValidation.Internal.RulesetValidatorSelector(new[] { "BusinessCardSave" });
            var validatorsList = businessCard.ValidateEntityAsync(businessCardValidators, businessCardRulesetValidatorSelector);

            var validationErrors = await validationResultHelper.GetValidationErrorsAsync(validatorsList);
            // The message list is assigned rather than appended, replacing whatever the response
            // held before.
            commandResponse.ValidationMessages = validationResultHelper.ConvertToValidationMessages(validationErrors);
            // Validity is derived from the error list alone, not from the Messages entry added for
            // a missing card.
            commandResponse.IsValid = !validationErrors.Any();
            return commandResponse;
        }
    }
}
