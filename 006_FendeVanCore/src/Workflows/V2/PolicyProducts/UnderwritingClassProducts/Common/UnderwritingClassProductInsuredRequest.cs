/*
 * Bundles the insured, rating and policy details that the insured filter uses to narrow
 * underwriting class products.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.V2.PolicyProducts.Models;
using FendeVan.Core.Workflows.V2.Policies.Common;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Common
{
    public class UnderwritingClassProductInsuredRequest
    {
        public InsuredInformation InsuredInformation { get; set; }
        public ClientRatingInformation ClientRatingInformation { get; set; }
        public PolicyInformation PolicyInformation { get; set; }
        /// <summary>
        /// With the default InsuredAge, the filter computes a retained age from the insured's data.
        /// JointAge makes it use the policy's effective issue age instead.
        /// </summary>
        public IssueAgeType IssueAgeType { get; set; } = IssueAgeType.InsuredAge;
    }
}
