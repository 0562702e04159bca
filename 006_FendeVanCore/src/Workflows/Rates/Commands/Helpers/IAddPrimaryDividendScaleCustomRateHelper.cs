/*
 * Declares an awaitable creation of a custom Rate for a policy within a database context the
 * caller supplies.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{
    public interface IAddPrimaryDividendScaleCustomRateHelper
    {
        Task<Rate> AddCustomRate(Policy policy, IFendeVanDbContext dbContext);
    }
}
