using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.V2.Policies.Common;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Models
{
    /// <summary>
    /// Object used in evaluation inside of filters to determine if a product should be produced
    /// </summary>
    public class CoverageFilterObject
    {
        /// <summary>
        /// Gets or sets the coverage identifier.
        /// </summary>
        /// <value>
        /// The coverage identifier.
        /// </value>
        public int CoverageId { get; set; }
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public string UniqueIdentifier { get; set; }
        /// <summary>
        /// Gets or sets the product code.
        /// </summary>
        /// <value>The product code.</value>
        public CoverageProductCode ProductCode { get; set; }
        /// <summary>
        /// Gets or sets the short name.
        /// </summary>
        /// <value>The short name.</value>
        public string ShortName { get; set; }
        /// <summary>
        /// Gets or sets the level term period.
        /// </summary>
        /// <value>The level term period.</value>
        public int? LevelTermPeriod { get; set; }
        /// <summary>
        /// Gets or sets the initial guaranteed premium period.
        /// </summary>
        /// <value>The initial guaranteed premium period.</value>
        public int? InitialGuaranteedPremiumPeriod { get; set; }
        /// <summary>
        /// Gets or sets the type of the coverage lives.
        /// </summary>
        /// <value>The type of the coverage lives.</value>
        public CoverageLivesType CoverageLivesType { get; set; }
        /// <summary>
        /// Gets or sets the policy information.
        /// </summary>
        /// <value>The policy information.</value>
        public PolicyInformation PolicyInformation { get; set; }
    }
}
