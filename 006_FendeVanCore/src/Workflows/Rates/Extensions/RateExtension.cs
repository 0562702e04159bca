/*
 * LINQ predicates that report whether any rate in a sequence has a given InterestRateType. Each
 * one returns false for an empty sequence and stops at the first match.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Rates.Extensions
{
    public static class RateExtension
    {
        public static bool HasAlternateInterestRate(this IEnumerable<Rate> list)
        {
            return list.Any(x => x.InterestRateType == InterestRateType.Alternate);
        }
        
        public static bool HasPrimaryRate(this IEnumerable<Rate> list)
        {
            return list.Any(x => x.InterestRateType == InterestRateType.Primary);
        }

        public static bool HasPrimarySpecifiedRate(this IEnumerable<Rate> list)
        {
            // Both conditions must hold on the same rate: a Primary rate with a null or different
            // subtype does not count.
            return list.Any(x => x.InterestRateType == InterestRateType.Primary && x.InterestRateSubType == InterestRateSubType.Specified);
        }

        public static bool HasMarginalRate(this IEnumerable<Rate> list)
        {
            return list.Any(x => x.InterestRateType == InterestRateType.Marginal);
        }
    }
}
