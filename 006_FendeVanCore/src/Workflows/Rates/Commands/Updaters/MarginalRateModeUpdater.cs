/*
 * Handles a change to the marginal interest rate mode field by passing the command's field value
 * to the shared rate mode helper with the Marginal rate type. Only the policy's loaded marginal
 * rates change. The supplied context is not used, and the method always returns empty updater
 * information with no notification rules.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Rates.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Information;

namespace FendeVan.Core.Workflows.Rates.Commands.Updaters
{
    [Bind("MarginalInterestRateMode")]
    public class MarginalRateModeUpdater : IRatesFieldUpdater
    {
        private readonly IUpdateRateModeHelper _updateRateModeHelper;

        public MarginalRateModeUpdater(IUpdateRateModeHelper updateRateModeHelper)
        {
            _updateRateModeHelper = updateRateModeHelper;
        }

        public async Task<BaseUpdaterInformation> Update(UpdateRatesCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext)
        {
            await _updateRateModeHelper.UpdateRateMode(policyToUpdate, InterestRateType.Marginal, command.FieldValue);
            
            return new BaseUpdaterInformation();
        }
    }
}
