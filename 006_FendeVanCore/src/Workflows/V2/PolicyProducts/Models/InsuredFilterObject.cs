using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.V2.Policies.Common;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Models
{
    /// <summary>
    /// Object used in evaluation inside of filters to determine if a product should be produced
    /// </summary>
    public class InsuredFilterObject
    {
        /// <summary>
        /// Gets or sets the insured identifier.
        /// </summary>
        /// <value>
        /// The insured identifier.
        /// </value>
        public int InsuredId { get; set; }
        /// <summary>
        /// Gets or sets the insured information.
        /// </summary>
        /// <value>The insured information.</value>
        public InsuredInformation InsuredInformation { get; set; }
        /// <summary>
        /// Gets or sets the rating information.
        /// </summary>
        /// <value>The rating information.</value>
        public ClientRatingInformation ClientRatingInformation { get; set; }
        /// <summary>
        /// Gets or sets the policy information.
        /// </summary>
        /// <value>The policy information.</value>
        public PolicyInformation PolicyInformation { get; set; }

        /// <summary>
        /// Gets or sets the role code types of the insured's relations.
        /// </summary>
        public IList<InsuredRoleCodeType> InsuredRoleCodeTypes { get; set; }
    }
}
