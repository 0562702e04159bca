/*
 * Fails a portfolio whose name is already used by another portfolio of the same agent in the
 * snapshot database. Empty names pass here and are left to the empty name check. The failure
 * carries a ValidationMessage with the portfolio id.
 */
using System.Linq;
using System.Threading.Tasks;
using FluentValidation;
using FluentValidation.Results;
using FendeVan.Core.Engines.Validation.Helpers.Portfolio;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Engines.Validation.Validators.Portfolio
{
    [Bind(BindingName = "PortfolioNameDuplicate")]
    public class PortfolioNameDuplicateValidator : BaseValidator<Models.Portfolio>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IPortfolioValidationHelper _portfolioValidationHelper;

        public PortfolioNameDuplicateValidator(IFendeVanDbContextFactory dbContextFactory, IPortfolioValidationHelper portfolioValidationHelper)
        {
            _dbContextFactory = dbContextFactory;
            _portfolioValidationHelper = portfolioValidationHelper;
        }

        public override async Task<ValidationResult> ValidateAsync(Models.Portfolio entityToValidate)
        {
            var result = new ValidationResult();

            // IsCaseNameDuplicate returns true when the name is acceptable, so true ends with no
            // errors.
            if (IsCaseNameDuplicate(entityToValidate))
            {
                return result;
            }

            result.Errors.Add(new ValidationFailure("Portfolio", "PortfolioNameIsDuplicate")
            {
                CustomState = GetPortfolioValidatorState(entityToValidate)
            });

            return result;
        }

        /// <summary>
        /// Returns true when the helper reports the name empty or when no other portfolio matches.
        /// For example, if agent 7 has portfolio 1 named "Retirement", validating portfolio 2 named
        /// "Retirement" for agent 7 finds portfolio 1. This returns false and the validator fails.
        /// Revalidating portfolio 1 excludes it by its own id, so it passes.
        /// </summary>
        private bool IsCaseNameDuplicate(Models.Portfolio portfolioEntity)
        {
            if (_portfolioValidationHelper.IsPortfolioNameEmpty(portfolioEntity))
            {
                return true;
            }

            return !_dbContextFactory.Get<ISnapshotDbContext>().Portfolios.Any(c => c.Name == portfolioEntity.Name
                                                                                    && c.AgentId == portfolioEntity.AgentId
                                                                                    && c.PortfolioId != portfolioEntity.PortfolioId);
        }

        /// <summary>
        /// Reports the portfolio under EntityType.Case with Error type.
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
