/*
 * Handles the "ToYear" edit of a single rate and keeps the following rate contiguous. After
 * storing the new end year, it loads the policy's rates of the same type ordered by FromYear and
 * finds the edited one. It then sets the next rate's FromYear to ToYear + 1; for example, ranges
 * 1–5 and 6–10 with ToYear changed to 7 become 1–7 and 8–10. The last rate has no successor, so
 * nothing else changes.
 */
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using FendeVan.Shared.Workflows.Common.Information;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Rates.Commands.Updaters
{
    [Bind("ToYear")]
    public class EndYearUpdater : IRateFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public EndYearUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<BaseUpdaterInformation> Update(UpdateRateCommand command, Models.Rate rateToUpdate,
            IFendeVanDbContext dbContext)
        {
            rateToUpdate.ToYear = _updaterValueHelper.GetInt(command.FieldValue);

            var rates = await dbContext.Rates.Where(p => p.PolicyId == command.PolicyId && p.InterestRateType == rateToUpdate.InterestRateType).OrderBy(p => p.FromYear).ToListAsync();
            var rateIndex = rates.FindIndex(p => p.InterestRateId == rateToUpdate.InterestRateId);

            var nextRate = (rateIndex + 1) >= rates.Count() ? null : rates[rateIndex + 1];

            if (nextRate != null)
            {
                nextRate.FromYear = rateToUpdate.ToYear + 1;
            }

            return new BaseUpdaterInformation();
        }
    }
}
