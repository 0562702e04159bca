/*
 * Handles the "Allocation" edit of a single rate. The shared value helper turns the raw field
 * value into an integer, which is stored on the rate; no other rate is touched, and a fresh
 * BaseUpdaterInformation is returned.
 */
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using FendeVan.Shared.Workflows.Common.Information;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Rates.Commands.Updaters
{
    [Bind("Allocation")]
    public class AllocationUpdater : IRateFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public AllocationUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<BaseUpdaterInformation> Update(UpdateRateCommand command, Models.Rate rateToUpdate,
            IFendeVanDbContext dbContext)
        {
            rateToUpdate.Allocation = _updaterValueHelper.GetInt(command.FieldValue);

            return new BaseUpdaterInformation();

        }
    }
}
