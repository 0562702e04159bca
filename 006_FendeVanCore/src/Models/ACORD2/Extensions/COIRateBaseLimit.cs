namespace FendeVan.Core.Models.ACORD2.Extensions
{
    using FendeVan.Core.Models.Common;

    /// <summary>
    /// COI Rate Base Limit class.
    /// </summary>
    public class COIRateBaseLimit : AttributeValueItem
    {
        /// <summary>
        /// Gets or sets the maximum COI Override Amount.
        /// </summary>
        public decimal MaxCOIOverrideAmt { get; set; }

        /// <summary>
        /// Gets or sets the minimum COI Override Amount.
        /// </summary>
        public decimal MinCOIOverrideAmt { get; set; }

        /// <summary>
        /// Gets or sets the maximum COI Override Percentage.
        /// </summary>
        public decimal MaxCOIOverridePct { get; set; }

        /// <summary>
        /// Gets or sets the minimum COI Override Percentage.
        /// </summary>
        public decimal MinCOIOverridePct { get; set; }
    }
}
