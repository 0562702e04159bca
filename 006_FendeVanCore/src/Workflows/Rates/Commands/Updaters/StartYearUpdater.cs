/*
 * Sets a rate's start year (FromYear) from the command's field value, converted to an integer by
 * the shared value helper. Only this rate changes: neighbouring rates keep their years, nothing is
 * saved, and the returned information is empty.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using FendeVan.Shared.Workflows.Common.Information;

namespace FendeVan.Core.Workflows.Rates.Commands.Updaters
{
    [Bind("FromYear")]
    public class StartYearUpdater : IRateFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public StartYearUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<BaseUpdaterInformation> Update(UpdateRateCommand command, Rate rateToUpdate, IFendeVanDbContext dbContext)
        {
            rateToUpdate.FromYear = _updaterValueHelper.GetInt(command.FieldValue);
            
            return new BaseUpdaterInformation();
        }
    }
}
