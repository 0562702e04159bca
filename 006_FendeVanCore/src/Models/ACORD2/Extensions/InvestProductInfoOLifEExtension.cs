namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Model for Invest Product Information.
    /// </summary>
    public class InvestProductInfoOLifEExtension : OLifEExtension
    {
        /// <summary>
        /// Gets or sets maximum allocation percentage.
        /// </summary>
        public int MaxPctAllocation { get; set; }

        /// <summary>
        /// Gets or sets minimum allocation percentage.
        /// </summary>
        public int MinPctAllocation { get; set; }

        /// <summary>
        /// Gets or sets increment allocation.
        /// </summary>
        public int IncrementAllocation { get; set; }
    }
}
