/*
 * Declares mappings from a Rate entity to RateInformation and to
 * PrimaryDividendScaleCustomRateInformation.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Rates.Common;

namespace FendeVan.Core.Workflows.Rates.Helpers
{
    public interface IRateMapperHelper
    {
        RateInformation MapRateInformation(Rate rateEntity);

        PrimaryDividendScaleCustomRateInformation MapPrimaryDividendScaleCustomRateInformation(Rate rate);



    }
}
