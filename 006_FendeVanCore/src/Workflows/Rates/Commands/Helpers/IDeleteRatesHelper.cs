/*
 * Declares an awaitable deletion of a policy's rates of one interest rate type, through a database
 * context the caller supplies.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{
    public interface IDeleteRatesHelper
    {
        Task DeleteWithType(Policy policy, InterestRateType rateType, IFendeVanDbContext dbContext);
    }
}
