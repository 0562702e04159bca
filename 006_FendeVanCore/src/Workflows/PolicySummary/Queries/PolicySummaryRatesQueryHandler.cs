/*
 * Summarizes a policy's interest rates by loading all of its Rate rows from the default schema and
 * splitting them by type into primary, alternate and marginal lists. When the primary rate is
 * portfolio-based, every investment option is also loaded with its translations and attached to
 * each mapped rate. The primary value comes either from a helper's portfolio average or from the
 * first specified primary rate. The alternate and marginal values come from the first rate in
 * their lists, and flags mark when a list holds more than one.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Models.Mappings;
using FendeVan.Core.Workflows.Rates.Commands.Helpers;
using FendeVan.Core.Workflows.Rates.Common;
using FendeVan.Core.Workflows.Transactions.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    [Bind]
    public class PolicySummaryRatesQueryHandler : IAsyncRequestHandler<PolicySummaryRatesQuery, PolicySummaryRatesQueryResponse>
    {
        private readonly ICalculatePortfolioParametersHelper _calculatePortfolioParametersHelper;
        private readonly IFendeVanDbContextFactory _fendeVanDbContextFactory;

        public PolicySummaryRatesQueryHandler(
            IFendeVanDbContextFactory fendeVanDbContextFactory,
            ICalculatePortfolioParametersHelper calculatePortfolioParametersHelper
        )
        {
            _fendeVanDbContextFactory = fendeVanDbContextFactory;
            _calculatePortfolioParametersHelper = calculatePortfolioParametersHelper;
        }

        public async Task<PolicySummaryRatesQueryResponse> HandleAsync(PolicySummaryRatesQuery query)
        {
            var dbContext =
                _fendeVanDbContextFactory.Get(Core.Models.Constants.SchemaName.Default);

            var rates = await dbContext.Rates.Where(i => i.PolicyId == query.PolicyId).ToListAsync();

            // First throws InvalidOperationException when the policy has no primary rate, so at
            // least one primary row is a precondition.
            var primaryRate = rates.First(p => p.InterestRateType == InterestRateType.Primary);

            var options = new List<InvestmentOption>();

            // Investment options are needed only for portfolio rates. For any other subtype, the
            // mapped rates below carry this empty options list.
            if (primaryRate.InterestRateSubType == InterestRateSubType.Portfolio)
            {
                // Loads all investment options, not only those linked to this policy, with their
                // translations loaded eagerly.
                options = await dbContext.InvestmentOptions.Include(p => p.Translations)
                    .ToListAsync();
            }

            var altRateList = MapList(
                rates.Where(p => p.InterestRateType == InterestRateType.Alternate).ToList(),
                options,
                dbContext
            );

            var marginalRateList = MapList(
                rates.Where(p => p.InterestRateType == InterestRateType.Marginal).ToList(),
                options,
                dbContext
            );

            var primaryRateList =
                MapList(rates.Where(p => p.InterestRateType == InterestRateType.Primary).ToList(),
                    options, dbContext);

            // Value requires the primary rate's subtype to be set.
            var primaryInterestRateSubType = primaryRate.InterestRateSubType.Value;

            var primaryRateValue = default(decimal);

            // Any subtype other than Portfolio or Specified leaves the primary value at 0.
            if (primaryRateList.Count != 0)
            {
                switch (primaryInterestRateSubType)
                {
                    case InterestRateSubType.Portfolio:
                        // Portfolio: the helper computes an average rate for the policy from the
                        // database instead of using a stored rate value.
                        primaryRateValue =
                            _calculatePortfolioParametersHelper.GetAverageRate(query.PolicyId, dbContext);
                        break;
                    case InterestRateSubType.Specified:
                        // Specified: uses the first primary row's value in the order the rows were
                        // loaded, and Rate.Value requires that value to be set.
                        primaryRateValue = primaryRateList.FirstOrDefault().Rate.Value;
                        break;
                }
            }

            // Example: alternate rates 3.0 and 4.5 give AlternateRate 3.0 and
            // HasMultipleAlternateRate true, and no alternate rates give null and false.
            // MarginalRate has no such fallback, so it needs at least one marginal rate with a
            // value.
            return new PolicySummaryRatesQueryResponse
            {
                AlternateRate = altRateList.Count > 0 ? altRateList.FirstOrDefault().Rate : (decimal?) null,
                HasMultipleAlternateRate = altRateList.Count > 1,
                MarginalRate = marginalRateList.FirstOrDefault().Rate.Value,
                HasMultipleMarginalRate = marginalRateList.Count > 1,
                PrimaryRate = primaryRateValue,
                HasMultiplePrimaryRate = primaryRateList.Count > 1,
                IsSpecified = primaryInterestRateSubType == InterestRateSubType.Specified
            };
        }

        /// <summary>
        /// Maps each rate in list order and marks every rate except the first as removable. A null
        /// or empty list yields an empty result.
        /// </summary>
        private List<RateInformation> MapList(
            List<Rate> rates,
            List<InvestmentOption> investmentOptions,
            IFendeVanDbContext dbContext
        )
        {
            var result = new List<RateInformation>();

            if (rates == null || rates.Count == 0)
            {
                return result;
            }

            foreach (var rate in rates)
            {
                var response = Map(rate, investmentOptions, dbContext);

                // Compares each rate with the list's first element, so three rates come out with
                // IsRemovable false, true, true.
                response.IsRemovable = rates.ElementAt(0) != rate;

                result.Add(response);
            }

            return result;
        }

        /// <summary>
        /// Copies the rate fields one to one, with Value becoming Rate. Every mapped rate gets the
        /// same investmentOptions list instance.
        /// </summary>
        private RateInformation Map(Rate rate, List<InvestmentOption> investmentOptions,
            IFendeVanDbContext dbContext)
        {
            return new RateInformation
            {
                InterestRateId = rate.InterestRateId,
                PolicyId = rate.PolicyId,
                InterestRateType = rate.InterestRateType,
                InterestRateSubType = rate.InterestRateSubType,
                InterestRateMode = rate.InterestRateMode,
                Rate = rate.Value,
                Allocation = rate.Allocation,
                FromAge = rate.FromAge,
                FromYear = rate.FromYear,
                ToAge = rate.ToAge,
                ToYear = rate.ToYear,
                InvestmentOptionId = rate.InvestmentOptionId,
                InvestmentOptions = investmentOptions
            };
        }
    }
}
