/*
 * Copies fields of a stored Rate into the view models RateInformation and
 * PrimaryDividendScaleCustomRateInformation. No lookups are done, so UI-only fields are left for
 * callers to fill.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Rates.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Rates.Helpers
{
    [Bind]
    public class RateMapperHelper : IRateMapperHelper
    {
        /// <summary>
        /// Maps the rate's Value to Rate and starts InvestmentOptions as an empty list, so callers
        /// can add options without a null check; IsRemovable, MinRate and MaxRate keep their
        /// defaults.
        /// </summary>
        public RateInformation MapRateInformation(Rate rate)
        {
            var rateInformation = new RateInformation()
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
                InvestmentOptions = new List<InvestmentOption>()
            };

            return rateInformation;
        }

        /// <summary>
        /// Copies a narrower set than MapRateInformation. InterestRateSubType, InvestmentOptionId
        /// and InvestmentOptions are not set, and DividendScaleCustomRate stays at its default for
        /// the caller to fill.
        /// </summary>
        public PrimaryDividendScaleCustomRateInformation MapPrimaryDividendScaleCustomRateInformation(Rate rate)
        {
            var rateInformation = new PrimaryDividendScaleCustomRateInformation()
            {
                InterestRateId = rate.InterestRateId,
                PolicyId = rate.PolicyId,
                InterestRateType = rate.InterestRateType,
                InterestRateMode = rate.InterestRateMode,
                Rate = rate.Value,
                Allocation = rate.Allocation,
                FromAge = rate.FromAge,
                FromYear = rate.FromYear,
                ToAge = rate.ToAge,
                ToYear = rate.ToYear
            };

            return rateInformation;
        }
    }
}
