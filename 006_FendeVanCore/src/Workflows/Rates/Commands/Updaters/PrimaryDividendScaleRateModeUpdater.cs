/*
 * Handles the policy-level "PrimaryDividendScaleMode" edit by passing the raw field value and
 * InterestRateType.DividendScale to the shared rate-mode helper. AlternateRateModeUpdater makes
 * the same call for alternate rates, and a fresh BaseUpdaterInformation is returned.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Rates.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Information;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Rates.Commands.Updaters
{
    [Bind("PrimaryDividendScaleMode")]
    public class PrimaryDividendScaleRateModeUpdater : IRatesFieldUpdater
    {
        private readonly IUpdateRateModeHelper _updateRateModeHelper;

        public PrimaryDividendScaleRateModeUpdater(IUpdateRateModeHelper updateRateModeHelper)
        {
            _updateRateModeHelper = updateRateModeHelper;
        }

        public async Task<BaseUpdaterInformation> Update(UpdateRatesCommand command, Models.Policy policyToUpdate, IFendeVanDbContext dbContext)
        {
            await _updateRateModeHelper.UpdateRateMode(policyToUpdate, InterestRateType.DividendScale, command.FieldValue);

            return new BaseUpdaterInformation();
        }
    }
}
