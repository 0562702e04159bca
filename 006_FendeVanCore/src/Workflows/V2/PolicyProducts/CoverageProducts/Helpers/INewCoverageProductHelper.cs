/*
 * Retrieves coverage products either as available for a request or as applicable to an existing
 * coverage, insured or policy. The policy-wide variant returns per-group lists keyed by int, and
 * all methods take a CoverageProductRequest.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Helpers
{
    public interface INewCoverageProductHelper
    {
        /// <summary>
        /// The generic T lets the caller pick the result element type.
        /// </summary>
        Task<IList<T>> GetAllAvailableCoverageProductsAsync<T>(CoverageProductRequest coverageProductRequest);
        Task<CoverageProduct> GetAvailableCoverageProductAsync(CoverageProductRequest coverageProductRequest);
        Task<CoverageProduct> GetApplicableCoverageProductAsync(int coverageId, CoverageProductRequest coverageProductRequest);
        /// <summary>
        /// applyOnSelectedCoveragesOnly defaults to false, so callers must opt in to the narrower
        /// form.
        /// </summary>
        Task<IList<CoverageProduct>> GetApplicableCoverageProductsForInsuredAsync(int insuredId, CoverageProductRequest coverageProductRequest, bool applyOnSelectedCoveragesOnly = false);
        /// <summary>
        /// The role code defaults to RoleCodeType.Insured, so insureds in any other role are only
        /// covered when the role is passed explicitly.
        /// </summary>
        Task<Dictionary<int, List<CoverageProduct>>> GetApplicableCoverageProductsGroupedByInsuredsAsync(int policyId, CoverageProductRequest coverageProductRequest, bool applyOnSelectedCoveragesOnly = false, RoleCodeType insuredRoleCodeType = RoleCodeType.Insured);
    }
}
