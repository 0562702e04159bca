using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{
    /// <summary>
    /// A portfolio primary rate is the policy's primary rates of subtype Portfolio, one per
    /// investment option, each with its rate (the option's) and its allocation (percent): their
    /// total allocation, and their average rate weighted by allocation.
    /// </summary>
    [Bind]
    public class CalculatePortfolioParametersHelper : ICalculatePortfolioParametersHelper
    {
        public decimal GetTotalAllocation(int policyId, IFendeVanDbContext dbContext)
        {
            return CalculateTotalAllocation(PortfolioRates(policyId, dbContext));
        }

        public decimal CalculateTotalAllocation(IQueryable<Rate> rates)
        {
            return rates.Sum(r => (decimal?)r.Allocation) ?? 0;
        }

        public decimal GetAverageRate(int policyId, IFendeVanDbContext dbContext)
        {
            return CalculateAverageRate(PortfolioRates(policyId, dbContext).ToList());
        }

        /// <summary>
        /// Rates without allocation weigh nothing; no allocation at all gives 0.
        /// </summary>
        public decimal CalculateAverageRate(IList<Rate> rates)
        {
            var totalAllocation = rates.Sum(r => r.Allocation ?? 0);
            if (totalAllocation == 0)
            {
                return 0;
            }
            return rates.Sum(r => (r.Value ?? 0) * (r.Allocation ?? 0)) / totalAllocation;
        }

        private static IQueryable<Rate> PortfolioRates(int policyId, IFendeVanDbContext dbContext)
        {
            return dbContext.Rates.Where(r => r.PolicyId == policyId && r.InterestRateType == InterestRateType.Primary && r.InterestRateSubType == InterestRateSubType.Portfolio);
        }
    }
}
