using ShortBus;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Engines.Adjustment.Rules;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models.Context;
using Ninject;
using FendeVan.Core.Repositories.Services;
using System;
using FendeVan.Core.Workflows.Policies.Commands.Helpers;

namespace FendeVan.Core.Workflows.Portfolios.Helpers
{
    /// <summary>
    /// Marked obsolete; callers get a compiler warning pointing them to the replacement interface.
    /// </summary>
    [Obsolete("Logic for " + nameof(IAdjustPoliciesPostOpenHelper) + " is now included in " + nameof(IPostOpenPolicyHelper))]
    [Bind]
    public class AdjustPoliciesPostOpenHelper : IAdjustPoliciesPostOpenHelper
    {
        private readonly IKernel _kernel;
        private readonly ICurrentInformationService _currentInformationService;

        public AdjustPoliciesPostOpenHelper(
            IKernel kernel,
            ICurrentInformationService currentInformationService)
        {
            _kernel = kernel;
            _currentInformationService = currentInformationService;
        }

        public async Task<List<ValidationMessage>> Adjust(IEnumerable<Policy> policies)
        {
            // The current-information helper is resolved from the kernel per call, and the same
            // instance is used both for the per-policy switches and for the final restore.
            var setCurrentInformationHelper = _kernel.Get<ISetCurrentInformationHelper>();

            // Need this so we can switch back to our current product code after the adjustment
            string currentProductCode = _currentInformationService.GetProductCode();

            // Perform the adjustment
            List<ValidationMessage> validationMessages = await PerformAdjustment(policies, setCurrentInformationHelper);

            // Reset back to our current product code
            setCurrentInformationHelper.SetCurrentInformation(new CurrentInformationInitParameter
            {
                ProductCode = currentProductCode
            });

            // If an adjustment throws, the restore above is skipped and the current information
            // stays on the last policy processed.
            return validationMessages;
        }

        private async Task<List<ValidationMessage>> PerformAdjustment(
            IEnumerable<Policy> policies,
            ISetCurrentInformationHelper setCurrentInformationHelper)
        {
            // Adjustment services are resolved per call rather than injected, so each run gets
            // whatever lifetime the kernel bindings give them.
            var adjustmentHelper = _kernel.Get<IAdjustmentHelper>();
            var adjustmentRulesProvider = _kernel.Get<IAdjustmentRulesProvider>();
            var messages = new List<ValidationMessage>();

            // Each policy in the portfolio I wish to adjust
            foreach (var policy in policies)
            {
                // Process the policy
                setCurrentInformationHelper.SetCurrentInformation(new CurrentInformationInitParameter
                {
                    PolicyId = policy.PolicyId
                });

                // Warning: Depending on how large your portfolio adjustment amount is, this could kill performance
                // If you are experiencing performance issues during this adjustment, move this call outside the foreach loop
                // and instead run a for/foreach loop inside our custom adjustment event handler
                string[] productAdjustmentRules = adjustmentRulesProvider.GetPolicyOpeningAdjustmentRules();

                // Messages from all policies are gathered in order; an empty policy list yields an
                // empty list and only the product-code reset runs.
                messages.AddRange(await adjustmentHelper.AdjustEntityAsync(policy, EntityType.Policy, productAdjustmentRules));
            }

            return messages;
        }
    }
}
