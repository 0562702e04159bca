using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.CovOptionProducts
{
    /// <summary>
    /// Retrieves and combines CovOption (optional benefit) products from the product configuration.
    /// A null coverageProductCode or coverageLivesType widens the selection instead of narrowing
    /// it. When inputPolicyProduct is null the implementation resolves the product itself. Pass it
    /// when it is already loaded. The grouped retrieval methods return a dictionary keyed by
    /// insured id, with one list of applicable products per insured. Each has an async and a sync
    /// form with matching parameters, so changes to one should be mirrored in the other. Merging
    /// across coverage products keeps only the most restrictive common set. For example, coverage A
    /// allowing benefits 1 to 10 and coverage B allowing 1 to 5 leaves 1 to 5 for both. Merged
    /// results can be cached per group of coverage products through
    /// IMergedCovOptionProductsCacheHelper, which returns null when nothing is cached for that
    /// group.
    /// </summary>
    public interface ICovOptionProductHelper
    {
        /// <summary>
        /// Gets all available CovOption Products by the specified coverage product.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="coverageProductCode"></param>
        /// <param name="coverageLivesType"></param>
        /// <param name="inputPolicyProduct"></param>
        /// <returns></returns>
        List<T> RetrieveAllAvailableCovOptionProducts<T>(CoverageProductCode? coverageProductCode = null, CoverageLivesType? coverageLivesType = null, PolicyProduct inputPolicyProduct = null);


        /// <summary>
        /// Returns a specific CovOptionProduct based on its associated CoverageProductCode.
        /// </summary>
        /// <param name="coverageProduct"></param>
        /// <param name="covOptionCoverageProductCode"></param>
        /// <param name="inputPolicyProduct"></param>
        /// <returns></returns>
        CovOptionProduct RetrieveAvailableCovOptionProduct(CoverageProduct coverageProduct, CoverageProductCode covOptionCoverageProductCode, PolicyProduct inputPolicyProduct = null);


        /// <summary>
        /// Returns a specific CovOptionProduct based on its associated CoverageProductCode.
        /// </summary>
        /// <param name="coverageProduct"></param>
        /// <param name="covOptionProductUniqueIdentifier"></param>
        /// <param name="inputPolicyProduct"></param>
        /// <returns></returns>
        CovOptionProduct RetrieveAvailableCovOptionProduct(CoverageProduct coverageProduct, string covOptionProductUniqueIdentifier, PolicyProduct inputPolicyProduct = null);


        /// <summary>
        /// Returns the list of Applicable CovOptionProducts for the specified policy, based on the coverage, optional benefit and filters.
        /// The lists of CovOptionProducts is grouped by the Insured Id.
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="coverageProductCode"></param>
        /// <param name="covOptionProductUniqueIdentifier"></param>
        /// <param name="inputPolicyProduct"></param>
        Task<Dictionary<int, List<CovOptionProduct>>> RetrieveApplicableCovOptionProductsGroupedByInsuredsAsync(int policyId, CoverageProductCode? coverageProductCode = null, string covOptionProductUniqueIdentifier = null, PolicyProduct inputPolicyProduct = null);

        /// <summary>
        /// Returns the list of Applicable CovOptionProducts for the specified policy, based on the coverage, optional benefit and filters.
        /// The lists of CovOptionProducts is grouped by the Insured Id.
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="coverageProductCode"></param>
        /// <param name="covOptionProductUniqueIdentifier"></param>
        /// <param name="inputPolicyProduct"></param>
        Dictionary<int, List<CovOptionProduct>> RetrieveApplicableCovOptionProductsGroupedByInsureds(int policyId, CoverageProductCode? coverageProductCode = null, string covOptionProductUniqueIdentifier = null, PolicyProduct inputPolicyProduct = null);


        /// <summary>
        /// Returns a list of applicable CovOptions for a given Insured after applying lots of filters.
        /// </summary>
        /// <param name="insuredId"></param>
        /// <param name="coverageProductCode"></param>
        /// <param name="covOptionProductUniqueIdentifier"></param>
        /// <param name="inputPolicyProduct"></param>
        /// <returns></returns>
        Task<List<CovOptionProduct>> RetrieveApplicableCovOptionProductsForInsuredAsync(int insuredId, CoverageProductCode? coverageProductCode = null, string covOptionProductUniqueIdentifier = null, PolicyProduct inputPolicyProduct = null);


        /// <summary>
        /// Returns a list of applicable CovOptions for a given Insured after applying lots of filters.
        /// </summary>
        /// <param name="insuredId"></param>
        /// <param name="coverageProductCode"></param>
        /// <param name="covOptionProductUniqueIdentifier"></param>
        /// <param name="inputPolicyProduct"></param>
        /// <returns></returns>
        List<CovOptionProduct> RetrieveApplicableCovOptionProductsForInsured(int insuredId, CoverageProductCode? coverageProductCode = null, string covOptionProductUniqueIdentifier = null, PolicyProduct inputPolicyProduct = null);

        /// <summary>
        /// This method merges all CovOptionProducts grouped by coverage products specified in the list.
        /// Grouping instruction: The list of CovOptions is generated from each Coverage Product.
        /// The combination or intersection is selecting those items with the lowest parameters.
        /// For example: If we have 2 coverage Products A and B, where A supports CovOptions 1 thru 10 and the Coverage product B supports CovOptions 1 thru 5,
        /// the final CovOption Product List will have 2 categories. For Coverage Product A, the list will be 1 thru 5 and for Coverage Product B will be to 1 thru 5.
        /// </summary>
        /// <param name="covOptionProducts"></param>
        List<CovOptionProduct> MergeCovOptionProductsGroupedByCoverageProducts(List<CovOptionProduct> covOptionProducts);
    }
}
