/*
 * Runs the post-calculation validation rules against a policy and then against each of its base
 * coverages. Each run's failures are turned into validation messages and appended to the caller's
 * information object. After that, an adjustment-and-notification helper is resolved from the
 * kernel and run on the policy id. Its messages are appended last, and they decide the object's
 * IsAdjusted flag, since the information object is changed in place and nothing is returned.
 */
using System.Linq;
using System.Threading.Tasks;
using FluentValidation.Results;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Engines.Validation.Rules;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.Validation.Helpers.Information;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Validation.Helpers
{
    [Bind]
    public class ValidateAndNotifyPolicyFromCalcHelper : IValidateAndNotifyPolicyFromCalcHelper
    {
        private readonly IValidationRulesProvider _validationRulesProvider;
        private readonly IValidationResultHelper _validationResultHelper;
        /// <summary>
        /// Used only as a resolver: the post-calc adjustment helper is fetched from it on each
        /// ValidateAndNotify call.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;

        public ValidateAndNotifyPolicyFromCalcHelper(
            IFendeVanKernel fendeVanKernel,
            IValidationRulesProvider validationRulesProvider,
            IValidationResultHelper validationResultHelper)
        {
            _fendeVanKernel = fendeVanKernel;
            _validationRulesProvider = validationRulesProvider;
            _validationResultHelper = validationResultHelper;
        }

        public async Task ValidateAndNotify(Policy policyEntity,
            ValidatePolicyFromCalcInformation validatePolicyFromCalcInformation)
        {
            // The policy and every base coverage are checked against the same post-calc rule set
            // from the provider.
            var validationTasks =
                policyEntity.ValidateEntityAsync(_validationRulesProvider.GetPostCalcValidationsRules());
            var validationFailures = await _validationResultHelper.GetValidationErrorsAsync(validationTasks);


            // Policy-level messages go in first, so ValidationMessages ends up ordered as policy,
            // then base coverages in enumeration order, then adjustment messages.
            validatePolicyFromCalcInformation.ValidationMessages.AddRange(
                _validationResultHelper.ConvertToValidationMessages(validationFailures));

            // Get every base coverage
            foreach (var coverage in policyEntity.Coverages.Where(c => c.ProductCode == CoverageProductCode.Base))
            {
                // Only coverages whose ProductCode equals Base are validated here.
                // validationFailures is replaced on each pass, so each coverage's failures are
                // converted before the next coverage runs.
                var coverageValidationTasks =
                    coverage.ValidateEntityAsync(_validationRulesProvider.GetPostCalcValidationsRules());
                validationFailures = await _validationResultHelper.GetValidationErrorsAsync(
                    coverageValidationTasks);

                validatePolicyFromCalcInformation.ValidationMessages.AddRange(
                    _validationResultHelper.ConvertToValidationMessages(validationFailures));
            }


            // This runs only after all validation messages have been added.
            var validationMessages = await _fendeVanKernel
                .Get<IPolicyPostCalcAdjustmentAndNotificationHelper>()
                .AdjustAsync(policyEntity.PolicyId);
            validatePolicyFromCalcInformation.ValidationMessages.AddRange(validationMessages);
            // IsAdjusted is overwritten, not combined. It is true only when the adjustment helper
            // returned at least one message, and an empty result sets it to false.
            validatePolicyFromCalcInformation.IsAdjusted = validationMessages.Any();
        }
    }
}
