/*
 * Declares awaitable conversions in both directions between a DividendScaleCustomRate value and a
 * decimal rate value.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Rates.Helpers
{
    public interface IPrimaryDividendScaleCustomRateConversionHelper
    {
        Task<decimal> Convert(DividendScaleCustomRate dividendScaleCustomRate);

        Task<DividendScaleCustomRate> Convert(decimal rateValue);
    }
}
