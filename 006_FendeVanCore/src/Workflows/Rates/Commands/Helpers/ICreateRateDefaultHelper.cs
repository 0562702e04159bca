/*
 * Declares creation of default Rate records in three ways: from a first and a last rate, for a
 * whole policy by interest rate type and optional subtype, or as a first default portfolio rate.
 * GetMaxNumberOfRate and GetMaxToYear return integer maxima, keyed by rate type or by policy.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{
    public interface ICreateRateDefaultHelper
    {
        Task<Rate> CreateDefaultWithType(Rate firstRate, Rate lastRate, InterestRateType interestRateType, IFendeVanDbContext dbContext);

        Task<IEnumerable<Rate>> CreateDefaultWithType(Policy policy, InterestRateType interestRateType, InterestRateSubType? interestRateSubType);

        Task<Rate> CreateFirstDefaultPortfolio(Policy policy);

        int GetMaxNumberOfRate(InterestRateType rateType, InterestRateSubType? interestRateSubType = null);

        int GetMaxToYear(Policy policy);
    }
}
