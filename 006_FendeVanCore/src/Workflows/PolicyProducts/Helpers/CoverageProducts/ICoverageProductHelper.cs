using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.CoverageProducts
{
    /// <summary>
    /// The interface used to define the common methods pertaining to the retrieval of the Coverage Products
    /// </summary>
    public interface ICoverageProductHelper
    {
        /// <summary>
        /// Used to retrieve all of the available Coverage Products filtered by the Coverage Product Code and the Coverage Lives Type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="coverageProductCode"></param>
        /// <param name="coverageLivesType"></param>
        /// <param name="inputPolicyProduct"></param>
        /// <returns></returns>
        List<T> RetrieveAllAvailableCoverageProducts<T>(CoverageProductCode? coverageProductCode = null,
                                                        CoverageLivesType? coverageLivesType = null,
                                                        PolicyProduct inputPolicyProduct = null);

        /// <summary>
        /// Used to retrieve the available coverage product based on the coverage product code and the coverage type
        /// </summary>
        /// <param name="coverageProductUniqueIdentifier"></param>
        /// <param name="coverageProductCode"></param>
        /// <param name="coverageLivesType"></param>
        /// <param name="inputPolicyProduct"></param>
        /// <returns></returns>
        CoverageProduct RetrieveAvailableCoverageProduct(string coverageProductUniqueIdentifier,
                                                         CoverageProductCode? coverageProductCode = null,
                                                         CoverageLivesType? coverageLivesType = null,
                                                         PolicyProduct inputPolicyProduct = null);

        /// <summary>
        /// Used to retrieve the applicable Coverage Product for a specific coverage entity
        /// </summary>
        /// <param name="coverageId"></param>
        /// <param name="inputPolicyProduct"></param>
        /// <returns></returns>
        Task<CoverageProduct> RetrieveApplicableCoverageProductAsync(int coverageId,
                                                                     PolicyProduct inputPolicyProduct = null);

        /// <summary>
        /// Used to retrieve the applicable Coverage Product for a specific coverage entity
        /// </summary>
        /// <param name="coverageId"></param>
        /// <param name="inputPolicyProduct"></param>
        /// <returns></returns>
        CoverageProduct RetrieveApplicableCoverageProduct(int coverageId, PolicyProduct inputPolicyProduct = null);

        /// <summary>
        /// Used to retrieve all of the applicable Coverage Products for the Policy Entity and group them by the Insured ID
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="coverageProductCode"></param>
        /// <param name="inputPolicyProduct"></param>
        /// <returns></returns>
        Task<Dictionary<int, List<CoverageProduct>>> RetrieveApplicableCoverageProductsGroupedByInsuredsAsync(
            int policyId, CoverageProductCode? coverageProductCode = null, PolicyProduct inputPolicyProduct = null);

        /// <summary>
        /// Used to retrieve all of the applicable Coverage Products for the Policy Entity and group them by the Insured ID
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="coverageProductCode"></param>
        /// <param name="inputPolicyProduct"></param>
        /// <returns></returns>
        Dictionary<int, List<CoverageProduct>> RetrieveApplicableCoverageProductsGroupedByInsureds(int policyId,
            CoverageProductCode? coverageProductCode = null,
            PolicyProduct inputPolicyProduct = null);

        /// <summary>
        /// Used to retrieve all of the applicable Coverage Products for the specific Insured Entity
        /// </summary>
        /// <param name="insuredId"></param>
        /// <param name="coverageProductCode"></param>
        /// <param name="inputPolicyProduct"></param>
        /// <returns></returns>
        Task<List<CoverageProduct>> RetrieveApplicableCoverageProductsForInsuredAsync(int insuredId,
                                                                                 CoverageProductCode? coverageProductCode = null,
                                                                                 PolicyProduct inputPolicyProduct = null);

        /// <summary>
        /// Used to retrieve all of the applicable Coverage Products for the specific Insured Entity
        /// </summary>
        /// <param name="insuredId"></param>
        /// <param name="coverageProductCode"></param>
        /// <param name="inputPolicyProduct"></param>
        /// <returns></returns>
        List<CoverageProduct> RetrieveApplicableCoverageProductsForInsured(int insuredId,
                                                                           CoverageProductCode? coverageProductCode = null,
                                                                           PolicyProduct inputPolicyProduct = null);

        /// <summary>
        /// Used to retrieve the applicable Coverage Product for a specific coverage entity
        /// </summary>
        /// <param name="coverageEntity"></param>
        /// <param name="inputPolicyProduct"></param>
        /// <returns></returns>
        CoverageProduct RetrieveApplicableCoverageProduct(Coverage coverageEntity, PolicyProduct inputPolicyProduct = null);
    }
}
