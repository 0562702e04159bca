namespace FendeVan.Core.Models.ACORD2.Extensions
{
    using FendeVan.Core.Models.Common;

    /// <summary>
    /// COIRateBaseDefault Class has attribute value item class properties.
    /// </summary>
    public class COIRateBaseDefault : AttributeValueItem
    {
        /// <summary>
        /// Gets or sets the COI Override Percentage. 
        /// </summary>
        /// <value>
        /// COI Override Percentage. 
        /// </value>
        public decimal COIOverridePct { get; set; }

        /// <summary>
        /// Gets or sets the COI Override Amount. 
        /// </summary>
        /// <value>
        /// COI Override Amount. 
        /// </value>
        public decimal COIOverrideAmt { get; set; }
    }
}
