/*
 * Data bag for a policy's primary dividend scale: its custom-rate rows, whether the based-on
 * section is enabled, and a MaxRates count.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Rates.Common
{
    public class PrimaryDividendScalesInformation
    {
        public List<PrimaryDividendScaleCustomRateInformation> CustomRates { get; set; }
        
        public DividendScale? PrimaryDividendScale { get; set; }

        public bool BasedOnSectionEnabled { get; set; }

        public int MaxRates { get; set; }
    }
}
