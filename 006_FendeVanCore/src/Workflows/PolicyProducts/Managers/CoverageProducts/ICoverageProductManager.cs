using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Common;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts
{
	/// <summary>
	/// The interface that is used to define the common methods that are used when retrieving the coverage products
	/// </summary>
	public interface ICoverageProductManager
	{
		/// <summary>
		/// Used to retrieve all of the available coverage products
		/// </summary>
		/// <param name="coverageProductCode"></param>
		/// <param name="coverageLivesType"></param>
		/// <param name="policyProduct"></param>
		/// <returns></returns>
		List<CoverageProduct> AllAvailableCoverageProducts(CoverageProductCode? coverageProductCode = null,
			CoverageLivesType? coverageLivesType = null, PolicyProduct policyProduct = null);

		/// <summary>
		/// Used to retrieve the available Coverage Products
		/// </summary>
		/// <param name="coverageProductCode"></param>
		/// <param name="coverageLivesType"></param>
		/// <returns></returns>
		List<CoverageProductInfo> AllAvailableCoverageProductInfos(CoverageProductCode? coverageProductCode = null,
			CoverageLivesType? coverageLivesType = null);

        /// <summary>
        /// Used to retrieve all of the available coverage products filtered by the conflicting object
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="coverageProductCode"></param>
        /// <param name="coverageLivesType"></param>
        /// <returns></returns>
        List<CoverageProduct> AllAvailableCoverageProductsFilteredByConflictingObject(int policyId, CoverageProductCode? coverageProductCode = null,
			CoverageLivesType? coverageLivesType = null);

        /// <summary>
        /// Used to retrieve all the available coverage products filtered by the conflicting object
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="coverageProductCode"></param>
        /// <param name="coverageLivesType"></param>
        /// <returns></returns>
        Task<List<CoverageProduct>> AllAvailableCoverageProductsFilteredByConflictingObjectAsync(int policyId,
			CoverageProductCode? coverageProductCode = null, CoverageLivesType? coverageLivesType = null);

        /// <summary>
        /// Used to retrieve all of the available CoveredProductInfos filtered by conflicting object
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="coverageProductCode"></param>
        /// <param name="coverageLivesType"></param>
        /// <returns></returns>
        Task<List<CoverageProductInfo>> AllAvailableCoverageProductInfosFilteredByConflictingObjectAsync(int policyId,
			CoverageProductCode? coverageProductCode = null, CoverageLivesType? coverageLivesType = null);

        /// <summary>
        /// Used to retrieve the available CoveredProduct filtered by the parameters that are provided
        /// </summary>
        /// <param name="coverageProductUniqueIdentifier"></param>
        /// <param name="coverageProductCode"></param>
        /// <param name="coverageLivesType"></param>
        /// <returns></returns>
        CoverageProduct RetrieveAvailableCoverageProduct(string coverageProductUniqueIdentifier,
                                                         CoverageProductCode? coverageProductCode = null,
                                                         CoverageLivesType? coverageLivesType = null);

        /// <summary>
        /// Used to retrieve the available CoveredProduct filtered by the parameters that are provided
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="coverageProductUniqueIdentifier"></param>
        /// <param name="coverageLivesType"></param>
        /// <param name="coverageProductCode"></param>
        /// <returns></returns>
        CoverageProduct RetrieveAvailableCoverageProductFilteredByConflictingObject(int policyId, string coverageProductUniqueIdentifier,
                                                                                    CoverageLivesType? coverageLivesType = null,
                                                                                    CoverageProductCode? coverageProductCode = null);
        /// <summary>
        /// Used to retrieve the available CoveredProduct filtered by the parameters that are provided
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="coverageProductUniqueIdentifier"></param>
        /// <param name="coverageLivesType"></param>
        /// <param name="coverageProductCode"></param>
        /// <returns></returns>
        Task<CoverageProduct> RetrieveAvailableCoverageProductFilteredByConflictingObjectAsync(int policyId,
			string coverageProductUniqueIdentifier,
			CoverageLivesType? coverageLivesType = null, CoverageProductCode? coverageProductCode = null);

        /// <summary>
        /// Used to retrieve the applicable Coverage Products of the provided policyEntity ID
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="coverageProductCode"></param>
        /// <returns></returns>
        List<CoverageProduct> RetrieveApplicableCoverageProducts(int policyId, CoverageProductCode? coverageProductCode = null);

        /// <summary>
        /// Used to retrieve the applicable Coverage Products of the provided policyEntity ID
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="coverageProductCode"></param>
        /// <returns></returns>
        Task<List<CoverageProduct>> RetrieveApplicableCoverageProductsAsync(int policyId, CoverageProductCode? coverageProductCode = null);

        /// <summary>
        /// Used to retrieve the applicable Coverage Products of the provided policy entity
        /// </summary>
        /// <param name="policyEntity"></param>
        /// <param name="coverageProductCode"></param>
        /// <returns></returns>
        List<CoverageProduct> RetrieveApplicableCoverageProducts(Policy policyEntity, CoverageProductCode? coverageProductCode = null);

        /// <summary>
        /// Used to retrieve the applicable CoverageProduct for the standalone Coverage entity ID
        /// </summary>
        /// <param name="coverageId"></param>
        /// <returns></returns>
        CoverageProduct RetrieveApplicableCoverageProduct(int coverageId);

        /// <summary>
        /// Used to retrieve the applicable CoverageProduct for the standalone Coverage entity ID
        /// </summary>
        /// <param name="coverageId"></param>
        /// <returns></returns>
        Task<CoverageProduct> RetrieveApplicableCoverageProductAsync(int coverageId);

		/// <summary>
		/// Used to retrieve the applicable CoverageProduct for the standalone Coverage entity ID
		/// </summary>
		/// <param name="coverageEntity"></param>
		/// <returns></returns>
		CoverageProduct RetrieveApplicableCoverageProduct(Coverage coverageEntity);

        /// <summary>
        /// Used to retrieve the applicable CoverageProduct for the insured (Owner and the Insured)
        /// </summary>
        /// <param name="insuredId"></param>
        /// <param name="coverageProductCode"></param>
        /// <returns></returns>
        List<CoverageProduct> RetrieveApplicableCoverageProductsForInsured(int insuredId, CoverageProductCode? coverageProductCode = null);

        /// <summary>
        /// Used to retrieve the applicable CoverageProduct for the Insured ID that is provided
        /// </summary>
        /// <param name="insuredId"></param>
        /// <param name="coverageProductCode"></param>
        /// <returns></returns>
        Task<List<CoverageProduct>> RetrieveApplicableCoverageProductsForInsuredAsync(int insuredId, CoverageProductCode? coverageProductCode = null);

        /// <summary>
        /// Used to retrieve the applicable CoverageProduct for the Insured entity that is provided
        /// </summary>
        /// <param name="insuredEntity"></param>
        /// <param name="coverageProductCode"></param>
        /// <returns></returns>
        List<CoverageProduct> RetrieveApplicableCoverageProductsForInsured(Insured insuredEntity, CoverageProductCode? coverageProductCode = null);

        /// <summary>
        /// Used to retrieve all of the applicable coverage lives type filtered by the coverage entity id and the coverage product code
        /// </summary>
        /// <param name="coverageId"></param>
        /// <param name="coverageProductCode"></param>
        /// <returns></returns>
        List<CoverageLivesType> RetrieveApplicableCoverageLivesTypes(
            int coverageId, CoverageProductCode? coverageProductCode = null);

        /// <summary>
        /// Used to retrieve all of the applicable coverage lives type filtered by the coverage entity id and the coverage product code
        /// </summary>
        /// <param name="coverageId"></param>
        /// <param name="coverageProductCode"></param>
        /// <returns></returns>
        Task<List<CoverageLivesType>> RetrieveApplicableCoverageLivesTypesAsync(
            int coverageId, CoverageProductCode? coverageProductCode = null);

        /// <summary>
        /// Used to retrieve all of the applicable coverage lives type filtered by the coverage entity id and the coverage product code
        /// </summary>
        /// <param name="coverageEntity"></param>
        /// <param name="coverageProductCode"></param>
        /// <returns></returns>
        List<CoverageLivesType> RetrieveApplicableCoverageLivesTypes(
            Coverage coverageEntity, CoverageProductCode? coverageProductCode = null);
	}
}
