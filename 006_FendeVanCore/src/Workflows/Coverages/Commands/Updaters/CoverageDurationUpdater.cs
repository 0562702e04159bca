/*
 * Sets the coverage's early-expiry duration from the field value and asks for the
 * "Coverage_Duration" notification rule set in the result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
    [Bind("CoverageEarlyExpiryDuration")]
    public class CoverageDurationUpdater : ICoverageFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public CoverageDurationUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            // A null from the helper clears the duration instead of keeping the old value. Unlike
            // the child-coverage updaters, no save happens here.
            coverageToUpdate.CoverageDuration = _updaterValueHelper.GetNullableInt(command.FieldValue);

            // This is the same rule set name the lives-type updater returns.
            return new CoverageUpdaterInformation
            {
                NotificationRuleSet = new List<string> {"Coverage_Duration"}
            };
        }
    }
}
