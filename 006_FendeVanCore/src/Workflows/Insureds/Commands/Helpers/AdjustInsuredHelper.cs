/*
 * Runs adjustment rules against an insured and merges the resulting validation messages with the
 * messages already collected on the updater information. When the rule set is empty, no adjustment
 * runs and the result holds only the carried messages.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Insureds.Commands.Helpers
{
    [Bind]
    public class AdjustInsuredHelper : IAdjustInsuredHelper
    {
        private readonly IAdjustmentHelper _adjustmentHelper;

        public AdjustInsuredHelper(IAdjustmentHelper adjustmentHelper)
        {
            _adjustmentHelper = adjustmentHelper;
        }

        public async Task<List<ValidationMessage>> AdjustAsync(Models.Insured insured, InsuredUpdaterInformation insuredUpdaterInformation)
        {
            var insuredAdjustmentMessages = new List<ValidationMessage>();

            if (insuredUpdaterInformation.NotificationRuleSet.Any())
            {
                // The list returned by the adjustment replaces the empty starting list, so the
                // carried messages are then appended onto that returned list.
                insuredAdjustmentMessages = await _adjustmentHelper.AdjustEntityAsync(insured, EntityType.Insured, insuredUpdaterInformation.NotificationRuleSet.ToArray());
            }

            // Carried notification messages always come after the adjustment messages, in either
            // branch.
            insuredAdjustmentMessages.AddRange(insuredUpdaterInformation.NotificationMessages);

            return insuredAdjustmentMessages;
        }
    }
}
