/*
 * Applies a rate update for the investment option field: it stores the chosen option on the rate
 * and resets the rate's value to that option's default rate.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using FendeVan.Shared.Workflows.Common.Information;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Rates.Commands.Updaters
{
    [Bind("InvestmentOption")]
    public class InvestmentOptionUpdater : IRateFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public InvestmentOptionUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<BaseUpdaterInformation> Update(UpdateRateCommand command, Rate rateToUpdate, IFendeVanDbContext dbContext)
        {
            // The helper reads the field value as an integer, and the lookup below uses the id
            // stored here.
            rateToUpdate.InvestmentOptionId = _updaterValueHelper.GetInt(command.FieldValue);
            var investmentOption = await dbContext.InvestmentOptions.FirstOrDefaultAsync(i => i.InvestmentOptionId == rateToUpdate.InvestmentOptionId);
            // This overwrites whatever value the rate had, so choosing an option always replaces a
            // custom rate with the option's default.
            rateToUpdate.Value = investmentOption.DefaultRate;

            // The information returned is empty. The entity changes are left on the context for
            // the caller to save.
            return new BaseUpdaterInformation();
        }
    }
}
