using FendeVan.Core.Models;
using FendeVan.Core.Workflows.V2.Policies.Common;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Models
{
    /// <summary>
    /// Object used in evaluation inside of filters to determine if a product should be produced
    /// </summary>
    public class PolicyFilterObject
    {
        /// <summary>
        /// Gets or sets the policy identifier.
        /// </summary>
        /// <value>
        /// The policy identifier.
        /// </value>
        public int PolicyId { get; set; }
        /// <summary>
        /// Gets or sets the policy information.
        /// </summary>
        /// <value>The policy information.</value>
        public PolicyInformation PolicyInformation { get; set; }
    }
}
