using System.Collections.Generic;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Model for Fund Class Configuration
    /// Where: /INV: is the parent for Group-level attributes and elements
    /// /InvestEleSource: element name (or XML Path for this element) for capturing information on this fund class
    /// /InvestElement: Specifies the types of investments that this product article can generate.
    /// </summary>
    public class FundClassConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FundClassConfiguration"/> class.
        /// </summary>
        public FundClassConfiguration()
        {
            // The list starts empty rather than null. FundClassType keeps the first enum value
            // until it is set, so an unset fund class cannot be told apart from that value.
            FundClassAssetAllocationsList = new List<FundClassAssetAllocationConfiguration>();
        }

        /// <summary>
        /// Gets or sets the type of the fund class.
        /// </summary>
        public FundClassType FundClassType { get; set; }

        /// <summary>
        /// Gets or sets the fund class asset allocations list.
        /// </summary>
        public List<FundClassAssetAllocationConfiguration> FundClassAssetAllocationsList { get; set; }
    }
}
