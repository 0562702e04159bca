/*
 * Declares an awaitable update of a policy's rate mode for one interest rate type, with the mode
 * given as a string.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{
    public interface IUpdateRateModeHelper
    {
        Task UpdateRateMode(Policy policy, InterestRateType interestRateType, string interestRateMode);
    }
}
