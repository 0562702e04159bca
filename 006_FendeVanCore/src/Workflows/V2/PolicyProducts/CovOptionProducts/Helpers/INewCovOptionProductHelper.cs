/*
 * Fetches cov option products available for a request, or applicable to a policy's insureds or to
 * one insured, and merges them grouped by coverage product. All of these take a
 * CovOptionProductRequest except the merge.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.V2.PolicyProducts.CovOptionProducts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.CovOptionProducts.Helpers
{
    public interface INewCovOptionProductHelper
    {
        /// <summary>
        /// The generic T lets the caller choose the element type of the returned list.
        /// </summary>
        Task<IList<T>> GetAllAvailableCovOptionProductsAsync<T>(CovOptionProductRequest covOptionProductRequest);
        Task<CovOptionProduct> GetAvailableCovOptionProductAsync(CoverageProduct coverageProduct, CovOptionProductRequest covOptionProductRequest);
        /// <summary>
        /// Results come back as a dictionary with int keys, holding one list per group.
        /// </summary>
        Task<Dictionary<int, List<CovOptionProduct>>> GetApplicableCovOptionProductsGroupedByInsuredsAsync(int policyId, CovOptionProductRequest covOptionProductRequest);
        Task<List<CovOptionProduct>> GetApplicableCovOptionProductsForInsuredAsync(int insuredId, CovOptionProductRequest covOptionProductRequest);
        /// <summary>
        /// Synchronous, unlike the other members, and it takes only the list itself, with no id or
        /// request.
        /// </summary>
        List<CovOptionProduct> MergeCovOptionProductsGroupedByCoverageProducts(List<CovOptionProduct> covOptionProducts);
    }
}
