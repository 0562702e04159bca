/*
 * Rate information that also carries the matching DividendScaleCustomRate enum value.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Rates.Common
{
    public class PrimaryDividendScaleCustomRateInformation : RateInformation
    {
        public DividendScaleCustomRate DividendScaleCustomRate { get; set; }

    }
}
