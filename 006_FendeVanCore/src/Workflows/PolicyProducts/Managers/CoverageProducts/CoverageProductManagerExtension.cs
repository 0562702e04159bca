/*
 * Adds a call to the coverage product manager that gathers, for every insured of a policy, the
 * products its per-insured lookup returns.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts
{
    public static class CoverageProductManagerExtension
    {
        /// <summary>
        /// The applicable coverage products of each insured of the policy, by insured id.
        /// </summary>
        public static Dictionary<int, List<CoverageProduct>> RetrieveApplicableCoverageProductsForInsureds(this ICoverageProductManager coverageProductManager,
            Policy policyEntity, CoverageProductCode? coverageProductCode = null)
        {
            // The optional code is passed to each lookup unchanged. A policy without insureds
            // gives an empty dictionary, and two insureds with the same id make ToDictionary
            // throw.
            return policyEntity.Insureds.ToDictionary(insured => insured.InsuredId,
                insured => coverageProductManager.RetrieveApplicableCoverageProductsForInsured(insured, coverageProductCode));
        }
    }
}
