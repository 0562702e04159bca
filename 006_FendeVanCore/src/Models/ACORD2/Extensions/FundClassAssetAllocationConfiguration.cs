using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Model for Fund Class Asset Allocation Configuration
    /// Where: /INV: is the parent for Group-level attributes and elements
    /// /InvestEleSource: element name (or XML Path for this element) for capturing information on this fund class
    /// /InvestElement: Specifies the types of investments that this product article can generate.
    /// </summary>
    public class FundClassAssetAllocationConfiguration
    {
        /// <summary>
        /// Gets or sets the type of the fund class asset allocation.
        /// </summary>
        public FundClassAssetAllocationType FundClassAssetAllocationType { get; set; }
    }
}
