/*
 * Fails a portfolio whose name the portfolio validation helper reports as empty, attaching a
 * ValidationMessage for the portfolio. What counts as empty is decided by that helper.
 */
using System.Threading.Tasks;
using FluentValidation;
using FluentValidation.Results;
using FendeVan.Core.Engines.Validation.Helpers.Portfolio;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Engines.Validation.Validators.Portfolio
{
    [Bind(BindingName = "PortfolioNameEmpty")]
    public class PortfolioNameEmptyValidator : BaseValidator<Models.Portfolio>
    {
        private readonly IPortfolioValidationHelper _portfolioValidationHelper;

        public PortfolioNameEmptyValidator(IPortfolioValidationHelper portfolioValidationHelper)
        {
            _portfolioValidationHelper = portfolioValidationHelper;
        }

        public override async Task<ValidationResult> ValidateAsync(Models.Portfolio entityToValidate)
        {
            var result = new ValidationResult();

            // A non-empty name returns the result with no errors. The duplicate check lets empty
            // names pass, so this validator is the one that reports them.
            if (!_portfolioValidationHelper.IsPortfolioNameEmpty(entityToValidate))
            {
                return result;
            }

            result.Errors.Add(new ValidationFailure("Portfolio", "PortfolioNameIsEmpty")
            {
                CustomState = GetPortfolioValidatorState(entityToValidate)
            });


            return result;
        }

        /// <summary>
        /// Same state as the duplicate name failure: the portfolio id, EntityType.Case and Error
        /// type, with no EntityInfo or ValidationId set.
        /// </summary>
        private ValidationMessage GetPortfolioValidatorState(Models.Portfolio currentPortfolio)
        {
            return new ValidationMessage
            {
                EntityId = currentPortfolio.PortfolioId,
                EntityType = EntityType.Case,
                Type = ValidationMessageType.Error
            };
        }
    }
}
