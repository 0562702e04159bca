/*
 * Declares an awaitable addition of a Rate for a policy id, an interest rate type and an optional
 * interest rate subtype.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{
    public interface IAddRateHelper
    {
        Task<Rate> Add(int policyId, InterestRateType rateType, InterestRateSubType? rateSubType);
    }
}
