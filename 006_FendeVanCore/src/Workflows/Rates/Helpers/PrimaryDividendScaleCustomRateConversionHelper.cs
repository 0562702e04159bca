/*
 * Two-way lookup between the decimal offsets 0, 0.5, 1, 1.5 and 2 and the five
 * DividendScaleCustomRate members, one member per offset. Both directions throw HelperException
 * with the same message for anything outside that set. A round trip through both methods therefore
 * returns the starting value.
 */
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Exceptions;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Rates.Helpers
{
    [Bind]
    public class PrimaryDividendScaleCustomRateConversionHelper : IPrimaryDividendScaleCustomRateConversionHelper
    {
        public async Task<DividendScaleCustomRate> Convert(decimal rateValue)
        {
            // Decimal equality ignores scale, so 1.00M matches the check for 1 and yields
            // CurrentMinusOne. A value such as 0.25M, or any negative value, falls through to the
            // throw.
            if (rateValue == 0)
            {
                return DividendScaleCustomRate.CurrentMinusZero;
            }

            if (rateValue == 0.5M)
            {
                return DividendScaleCustomRate.CurrentMinusZeroPointFive;
            }

            if (rateValue == 1)
            {
                return DividendScaleCustomRate.CurrentMinusOne;
            }

            if (rateValue == 1.5M)
            {
                return DividendScaleCustomRate.CurrentMinusOnePointFive;
            }

            if (rateValue == 2)
            {
                return DividendScaleCustomRate.CurrentMinusTwo;
            }

            throw new HelperException(new Message("Unsupported dividend scale custom rate"));
        }

        /// <summary>
        /// Inverse of the overload above. An enum value outside the five cases, such as a cast
        /// integer, reaches default and throws.
        /// </summary>
        public async Task<decimal> Convert(DividendScaleCustomRate dividendScaleCustomRate)
        {
            switch (dividendScaleCustomRate)
            {
                case DividendScaleCustomRate.CurrentMinusZero:
                    return 0;
                case DividendScaleCustomRate.CurrentMinusZeroPointFive:
                    return 0.5M;
                case DividendScaleCustomRate.CurrentMinusOne:
                    return 1;
                case DividendScaleCustomRate.CurrentMinusOnePointFive:
                    return 1.5M;
                case DividendScaleCustomRate.CurrentMinusTwo:
                    return 2;
                default:
                    throw new HelperException(new Message("Unsupported dividend scale custom rate"));
            }
        }
    }
}
