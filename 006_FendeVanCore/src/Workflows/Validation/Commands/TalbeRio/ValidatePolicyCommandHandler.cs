/*
 * Runs the FluentValidation rules over a policy and its related entities and reports the errors as
 * validation messages. HandleAsync loads the policy by ID with its insureds, annuities (with their
 * insured annuities and case transactions) and portfolio, then fetches validators for each entity
 * type from the validator factory. Every entity type is checked with a ruleset selector built from
 * the rule names the rules provider gives for that type. All validations are gathered into one
 * list, the helper collects their errors, and the response is valid only if there are none.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Engines.Validation.Rules;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Validation.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Validation.Commands.TalbeRio
{
    public class ValidatePolicyCommandHandler : IAsyncRequestHandler<ValidatePolicyCommand, ValidatePolicyCommandResponse>
    {
        private readonly IValidationRulesProvider validationRulesProvider;
        private readonly IValidationResultHelper validationResultHelper;
        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly IFendeVanValidatorFactory validatorFactory;
        private readonly ILog log = LogManager.GetCurrentClassLogger();

        public ValidatePolicyCommandHandler(IFendeVanDbContextFactory dbContextFactory, IFendeVanValidatorFactory validatorFactory,
            IValidationRulesProvider validationRulesProvider, IValidationResultHelper validationResultHelper)
        {
            this.validatorFactory = validatorFactory;
            this.dbContextFactory = dbContextFactory;
            this.validationRulesProvider = validationRulesProvider;
            this.validationResultHelper = validationResultHelper;
        }

        [Logging]
        public virtual async Task<ValidatePolicyCommandResponse> HandleAsync(ValidatePolicyCommand command)
        {
            // PolicyId is echoed first so the not-found return also identifies the policy.
            var commandResponse = new ValidatePolicyCommandResponse() { PolicyId = command.PolicyId };
            var dbContext = dbContextFactory.Get(SchemaName.Common);

            //Policy entity validation
            var policyEntities = await dbContext.Policies.Where(p => p.PolicyId == command.PolicyId)
                                                         .Include(p => p.Insureds)
                                                         .Include(p => p.Annuities.Select(a => a.InsuredAnnuities))
                                                         .Include(p => p.Annuities.Select(a => a.CaseTransactions))
                                                         .Include(p => p.Portfolio)
                                                         .ToListAsync();

            // An unknown ID returns here with only a Messages entry and IsValid left at its
            // default.
            if (!policyEntities.Any())
            {
                commandResponse.Messages.Add(new Message("ErrorValidatingCase", MessageSeverity.Error, "PolicyEntityNotFound"));
                return commandResponse;
            }

            // Validators are fetched once and reused for every policy in the loop.
            var portfolioValidators = validatorFactory.GetValidators<Portfolio>();
            var policyValidators = validatorFactory.GetValidators<Policy>();
            var insuredValidators = validatorFactory.GetValidators<Insured>();
            // Only the annuity validators are requested with a name argument.
            var annuityValidators = validatorFactory.GetValidators<Annuity>("Annuity");
            var caseTransactionValidators = validatorFactory.GetValidators<CaseTransaction>();

            
            var caseRulesetValidatorSelector = new FluentValidation.Internal.RulesetValidatorSelector(validationRulesProvider.GetPortfolioValidationRules());
            // The portfolio is validated once, from the first policy only; the list returned here
            // is the one every later AddRange extends, so this call has to come before the loop.
            var validatorsList = policyEntities.First().Portfolio.ValidateEntityAsync(portfolioValidators, caseRulesetValidatorSelector);

            // The ID filter can yield more than one row; each one gets its own policy, insured,
            // annuity and transaction checks.
            foreach (var policyEntity in policyEntities)
            {
                var policyRulesetValidatorSelector = new FluentValidation.Internal.RulesetValidatorSelector(validationRulesProvider.GetPolicyValidationRules());
                validatorsList.AddRange(policyEntity.ValidateEntityAsync(policyValidators, policyRulesetValidatorSelector));

                //Insureds
                var insuredRulesetValidatorSelector = new FluentValidation.Internal.RulesetValidatorSelector(validationRulesProvider.GetInsuredValidationRules());
                validatorsList.AddRange(policyEntity.Insureds.ValidateEntitiesAsync(insuredValidators, insuredRulesetValidatorSelector));

                //Coverages
                var annuityRulesetValidatorSelector = new FluentValidation.Internal.RulesetValidatorSelector(validationRulesProvider.GetCoverageValidationRules());
                validatorsList.AddRange(policyEntity.Annuities.ValidateEntitiesAsync(annuityValidators, annuityRulesetValidatorSelector));

                //casetransaction
                var caseTransactionsRulesetValidatorSelector = new FluentValidation.Internal.RulesetValidatorSelector(validationRulesProvider.GetTransactionValidationRules());
                // Case transactions from every annuity of the policy are flattened into one
                // sequence and validated together.
                validatorsList.AddRange(policyEntity.Annuities.SelectMany(c => c.CaseTransactions).ValidateEntitiesAsync(caseTransactionValidators, caseTransactionsRulesetValidatorSelector));
            }

            // The helper resolves all gathered validations at once and returns only their errors.
            var validationErrors = await validationResultHelper.GetValidationErrorsAsync(validatorsList);
            // Validity depends only on the presence of errors, not on their severity.
            commandResponse.IsValid = !validationErrors.Any();
            // Messages are appended, so the list is added to rather than replaced.
            commandResponse.ValidationMessages.AddRange(validationResultHelper.ConvertToValidationMessages(validationErrors));

            return commandResponse;
        }
    }
}
