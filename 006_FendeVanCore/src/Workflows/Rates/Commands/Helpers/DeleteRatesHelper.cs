/*
 * Marks every rate of one interest-rate type on a policy for deletion in the given context, and
 * saving is left to the caller.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{
    [Bind]
    public class DeleteRatesHelper : IDeleteRatesHelper
    {
        public async Task DeleteWithType(Policy policy, InterestRateType rateType, IFendeVanDbContext dbContext)
        {
            // ToList copies the matches so removals do not disturb the enumeration.
            foreach (var r in policy.Rates.Where(r => r.InterestRateType == rateType).ToList())
            {
                dbContext.Rates.Remove(r);
            }
        }
    }
}
