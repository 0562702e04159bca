using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.V2.Policies.Queries.CovOptions
{
    /// <summary>
    /// Holds Request Parameter for getting CovOptions for a policy.
    /// </summary>
    public class CovOptionsForPolicyQuery : IAsyncRequest<CovOptionsForPolicyQueryResponse>
    {
        #region  Properties

        /// <summary>
        /// Gets or sets the policy identifier.
        /// </summary>
        /// <value>The policy identifier.</value>
        public int PolicyId { get; set; }

        /// <summary>
        /// Gets or sets the name of the coverage product.
        /// </summary>
        /// <value>The name of the coverage product.</value>
        public CoverageProductCode? ParentCoverageProductCode { get; set; }

        #endregion  Properties
    }
}
