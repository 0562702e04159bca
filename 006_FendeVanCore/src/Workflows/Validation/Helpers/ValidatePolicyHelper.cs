/*
 * Runs rule-based validation of a policy and its child entities. It loads the policy with
 * coverages, insureds and transactions, then builds one list of validation tasks from rule sets
 * supplied by the rules provider: portfolio, policy, insureds, coverages split by type,
 * transactions and rates. The result helper awaits the tasks and returns the failures, which
 * decide IsValid and are converted into ValidationMessages. A missing policy ends early with a
 * single error Message.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FluentValidation.Results;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Engines.Validation.Rules;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Workflows.Validation.Helpers.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;

namespace FendeVan.Core.Workflows.Validation.Helpers
{
    [Bind]
    public class ValidatePolicyHelper : IValidatePolicyHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IValidationRulesProvider _validationRulesProvider;
        private readonly IValidationResultHelper _validationResultHelper;

        public ValidatePolicyHelper(IFendeVanDbContextFactory dbContextFactory,
            IValidationRulesProvider validationRulesProvider, IValidationResultHelper validationResultHelper)
        {
            _dbContextFactory = dbContextFactory;
            _validationRulesProvider = validationRulesProvider;
            _validationResultHelper = validationResultHelper;
        }

        public virtual async Task<ValidatePolicyInformation> ValidatePolicy(int policyId)
        {
            var response = new ValidatePolicyInformation();
            // The query returns a list, and the loop below validates each policy in it.
            var policyEntities =
                await _dbContextFactory.Get(SchemaName.Central).Policies.Where(p => p.PolicyId == policyId)
                    .Include(p => p.Coverages)
                    .Include(p => p.Insureds)
                    .Include(p => p.Transactions)
                    .ToListAsync();

            // Not found: IsValid keeps its default false and ValidationMessages stays empty.
            if (!policyEntities.Any())
            {
                response.Messages.Add(new Message("ValidateCaseError", MessageSeverity.Error,
                    "PolicyEntitiesNotFound"));
                return response;
            }

            // Portfolio rules run once, on the first policy's portfolio, and the returned list is
            // then extended for each policy.
            var validationTasks = policyEntities.First().Portfolio.ValidateEntityAsync(_validationRulesProvider.GetPortfolioValidationRules());
            foreach (var policyEntity in policyEntities)
            {
                validationTasks.AddRange(policyEntity.ValidateEntityAsync(_validationRulesProvider.GetPolicyValidationRules()));
                validationTasks.AddRange(policyEntity.Insureds.ValidateEntitiesAsync(_validationRulesProvider.GetInsuredValidationRules()));
                // Coverages are split by type: Coverage uses the coverage rules and CovOption the
                // optional benefit rules; other types are not validated here.
                validationTasks.AddRange(policyEntity.Coverages.Where(c => c.CoverageType == CoverageType.Coverage).ValidateEntitiesAsync(_validationRulesProvider.GetCoverageValidationRules()));
                if (policyEntity.Coverages.Any(c => c.CoverageType == CoverageType.CovOption))
                {
                    validationTasks.AddRange(policyEntity.Coverages.Where(c => c.CoverageType == CoverageType.CovOption).ValidateEntitiesAsync(_validationRulesProvider.GetOptionalBenefitValidationRules()));
                }

                if (policyEntity.Transactions.Any())
                {
                    // Transactions are checked against two rule sets, the transaction rules and
                    // the payment rules.
                    validationTasks.AddRange(policyEntity.Transactions.ValidateEntitiesAsync(_validationRulesProvider.GetTransactionValidationRules()));
                    validationTasks.AddRange(policyEntity.Transactions.ValidateEntitiesAsync(_validationRulesProvider.GetPaymentValidationRules()));
                }

                if (policyEntity.Rates.Any())
                {
                    validationTasks.AddRange(policyEntity.Rates.ValidateEntitiesAsync(_validationRulesProvider.GetRateValidationRules()));
                }
            }

            var errors = await _validationResultHelper.GetValidationErrorsAsync(validationTasks);
            // Only failures whose CustomState is a ValidationMessage of a type other than Warning
            // make the policy invalid; one Warning failure plus one failure with no CustomState
            // still gives IsValid true.
            response.IsValid = !errors.Any(validationFailure => validationFailure.CustomState is ValidationMessage && ((ValidationMessage)validationFailure.CustomState).Type != Infrastructure.Types.Enums.ValidationMessageType.Warning);

            // Replaces the empty list created by the base constructor.
            response.ValidationMessages = _validationResultHelper.ConvertToValidationMessages(errors);

            return response;
        }
    }
}
