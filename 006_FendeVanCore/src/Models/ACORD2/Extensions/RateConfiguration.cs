using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Rate Configuration.
    /// </summary>
    public class RateConfiguration
    {
        /// <summary>
        /// Gets or sets the rate.
        /// </summary>
        public decimal Rate { get; set; }

        /// <summary>
        /// Gets or sets the start age.
        /// </summary>
        public int? StartAge { get; set; }

        /// <summary>
        /// Gets or sets the start year.
        /// </summary>
        public int? StartYear { get; set; }

        /// <summary>
        /// Gets or sets the end age.
        /// </summary>
        public int? EndAge { get; set; }

        /// <summary>
        /// Gets or sets the end year.
        /// </summary>
        public int? EndYear { get; set; }

        /// <summary>
        /// Gets or sets the interest rate type.
        /// </summary>
        public InterestRateType Type { get; set; }

        /// <summary>
        /// Gets or sets the interest rate sub type.
        /// </summary>
        public InterestRateSubType? SubType { get; set; }

        /// <summary>
        /// Gets or sets the interest rate mode.
        /// </summary>
        public InterestRateMode? InterestRateMode { get; set; }

        /// <summary>
        /// Gets or sets the allocation.
        /// </summary>
        public int Allocation { get; set; }

        /// <summary>
        /// Gets or sets the investment option id.
        /// </summary>
        public int InvestmentOptionId { get; set; }
    }
}
