/*
 * Declares an awaitable deletion of one rate, found by policy id, rate id and interest rate type,
 * through a supplied database context.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{
    public interface IDeleteRateHelper
    {
        Task Delete(int policyId, int rateId, InterestRateType rateType, IFendeVanDbContext dbContext);
    }
}
