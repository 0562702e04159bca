using FendeVan.Core.Models.Common;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Class <see cref="DividendScaleConfiguration"/>.
    /// </summary>
    public class DividendScaleConfiguration
    {
        /// <summary>
        /// Gets or sets the primary dividend scale.
        /// </summary>
        public DividendScale PrimaryDividendScale { get; set; }

        /// <summary>
        /// Gets or sets the custom rate.
        /// </summary>
        public DividendScaleCustomRate CustomRate { get; set; }

        /// <summary>
        /// Gets or sets the interest rate mode.
        /// </summary>
        public InterestRateMode InterestRateMode { get; set; }

        /// <summary>
        /// Gets or sets the initial rate start period.
        /// </summary>
        public int InitialRateStartPeriod { get; set; }

        /// <summary>
        /// Gets or sets the maximum interest rate rows.
        /// </summary>
        public int MaxInterestRateRows { get; set; }
    }
}
