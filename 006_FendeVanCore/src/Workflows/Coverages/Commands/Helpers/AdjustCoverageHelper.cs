/*
 * Runs the notification rules from the updater information against a coverage and returns the
 * validation messages they raise. The adjustment helper does the actual work, called with the
 * coverage entity type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Information;

namespace FendeVan.Core.Workflows.Coverages.Commands.Helpers
{
    [Bind]
    public class AdjustCoverageHelper : IAdjustCoverageHelper
    {
        private readonly IAdjustmentHelper _adjustmentHelper;

        public AdjustCoverageHelper(IAdjustmentHelper adjustmentHelper)
        {
            _adjustmentHelper = adjustmentHelper;
        }

        public async Task<List<ValidationMessage>> Adjust(Models.Coverage coverageToUpdate, BaseUpdaterInformation coverageUpdaterInformation)
        {
            var errorList = new List<ValidationMessage>();
            // With no rules the adjustment helper is skipped and the empty list is returned, so an
            // empty result means either no rules or no problems found.
            if (coverageUpdaterInformation.NotificationRuleSet.Any())
            {
                errorList =
                    await _adjustmentHelper.AdjustEntityAsync(coverageToUpdate, EntityType.Coverage, coverageUpdaterInformation.NotificationRuleSet.ToArray());
            }

            return errorList;
        }
    }
}
