/*
 * Validates a portfolio, reported as a Case, when callers run the CaseSave rule set: its name must
 * not be blank and must not match the name of another portfolio belonging to the same agent. The
 * duplicate check reads the snapshot database context from the injected factory at validation
 * time, so that factory must be able to supply it whenever Validate runs. Both rules carry the
 * same ValidationMessage state, tagged with the portfolio id.
 */
using System;
using System.Linq;
using System.Data.Entity;
using FluentValidation;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Infrastructure.Types.Enums;


namespace FendeVan.Core.Engines.Validation.Validators
{
    public class PortfolioValidator : AbstractValidator<Models.Portfolio>, IFendeVanValidator
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public PortfolioValidator(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
            RuleSet("CaseSave", () =>
            {
                RuleFor(i => i)
                    .Cascade(CascadeMode.StopOnFirstFailure)
                    .Must(HasValidCaseNameEmpty)
                    .WithMessage("CaseNameIsEmpty")
                    .OverridePropertyName("Case")
                    .WithState(GetPortfolioValidatorState);

                RuleFor(i => i)
                    .Cascade(CascadeMode.StopOnFirstFailure)
                    .Must(HasValidCaseNameDuplicate)
                    .WithMessage("CaseNameIsDuplicate")
                    .OverridePropertyName("Case")
                    .WithState(GetPortfolioValidatorState);
            });

        }
       
        public bool IsApplicable()
        {
            return true;
        }
        public bool IsApplicable(Models.Constants.PolicyProductGroupCode groupCode, string productCode)
        {
            return IsApplicable();
        }
        private ValidationMessage GetPortfolioValidatorState(Models.Portfolio currentPortfolio)
        {
            return new ValidationMessage
            {
                EntityId = currentPortfolio.PortfolioId,
                EntityType = EntityType.Case,
                Type = ValidationMessageType.Error
            };
        }
        
        private bool HasValidCaseNameEmpty(Models.Portfolio portfolioEntity)
        {
            return !String.IsNullOrWhiteSpace(portfolioEntity.Name);
        }
        
        /// <summary>
        /// Returns true for a blank name, so a blank name yields only CaseNameIsEmpty and not a
        /// second failure from this query.
        /// </summary>
        private bool HasValidCaseNameDuplicate(Models.Portfolio portfolioEntity)
        {
            if (!HasValidCaseNameEmpty(portfolioEntity))
                return true;
            var dbContext = _dbContextFactory.Get<Models.DatabaseContexts.ISnapshotDbContext>();
            // Excluding the portfolio's own id lets an existing portfolio be saved under its
            // unchanged name. A different portfolio of the same agent with the same name makes
            // this true and the rule fail.
            var hasNameDuplicate = dbContext.Portfolios.Any(c => c.Name == portfolioEntity.Name && c.AgentId == portfolioEntity.AgentId && c.PortfolioId != portfolioEntity.PortfolioId);
            return !hasNameDuplicate;
        }
    }
}
