/*
 * Sets a rate's end age and moves the next rate of the same type so that it starts one age later.
 * The sibling rates are queried from the context for the command's policy and sorted by FromAge.
 * The rate after the updated one gets FromAge = ToAge + 1, so a ToAge of 64 makes the next rate
 * start at 65.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using FendeVan.Shared.Workflows.Common.Information;

namespace FendeVan.Core.Workflows.Rates.Commands.Updaters
{
    [Bind("ToAge")]
    public class ToAgeUpdater : IRateFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public ToAgeUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<BaseUpdaterInformation> Update(UpdateRateCommand command, Rate rateToUpdate, IFendeVanDbContext dbContext)
        {
            rateToUpdate.ToAge = _updaterValueHelper.GetInt(command.FieldValue);
            
            var rates = await dbContext.Rates.Where(p => p.PolicyId == command.PolicyId && p.InterestRateType == rateToUpdate.InterestRateType).OrderBy(p => p.FromAge).ToListAsync();
            
            int index = rates.FindIndex(p => p.InterestRateId == rateToUpdate.InterestRateId);
            // The last rate in the order has no successor, so only its own ToAge changes.
            var nextRate = index + 1 >= rates.Count() ? null : rates[index + 1];

            if (nextRate != null)
            {
                nextRate.FromAge = rateToUpdate.ToAge + 1;
            }
            
            return new BaseUpdaterInformation();
        }
    }
}
