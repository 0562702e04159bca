using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Common;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.CovOptionProducts
{
	/// <summary>
	/// The interface used to define the common methods pertaining to the retrieval of the Covered Option Products
	/// </summary>
	public interface ICovOptionProductManager
	{
		/// <summary>
		/// Used to retrieve all of the available Automatic Covered Option Products
		/// </summary>
		/// <param name="coverageProductCode">The coverage product code that we can use to filter the Covered Option Products</param>
		/// <returns>An instance of List of of CovOptionProduct objects</returns>
		List<CovOptionProduct> AllAvailableAutomaticCovOptionProducts(CoverageProductCode? coverageProductCode);

		/// <summary>
		/// Used to retrieve all of the available Covered Option Products
		/// </summary>
		/// <param name="coverageProductCode">The coverage product code that we can use to filter the Covered Option Products</param>
		/// <returns>An instance of List of of CovOptionProduct objects</returns>
		Task<List<CovOptionProduct>> AllAvailableCovOptionProductsAsync(CoverageProductCode? coverageProductCode);

        /// <summary>
        /// Used to retrieve all of the available Covered Option Products
        /// </summary>
        /// <param name="coverageProductCode">The coverage product code that we can use to filter the Covered Option Products</param>
        /// <returns>An instance of List of of CovOptionProduct objects</returns>
        List<CovOptionProduct> AllAvailableCovOptionProducts(CoverageProductCode? coverageProductCode);

		/// <summary>
		/// Used to retrieve all of the available Covered Option Products
		/// </summary>
		/// <param name="coverageProductCode">The coverage product code that we can use to filter the Covered Option Products</param>
		/// <returns>An instance of List of of CovOptionProductInfo objects</returns>
		Task<List<CovOptionProductInfo>> AllAvailableCovOptionProductInfosAsync(CoverageProductCode? coverageProductCode);

        /// <summary>
        /// Used to retrieve all of the available Covered Option Products
        /// </summary>
        /// <param name="coverageProductCode">The coverage product code that we can use to filter the Covered Option Products</param>
        /// <returns>An instance of List of of CovOptionProductInfo objects</returns>
        List<CovOptionProductInfo> AllAvailableCovOptionProductInfos(CoverageProductCode? coverageProductCode);

        /// <summary>
        /// Used to retrieve the applicable covered option products for the provided insured ID
        /// </summary>
        /// <param name="insuredId"></param>
        /// <param name="coverageProductCode"></param>
        /// <param name="covOptionProductUniqueIdentifier"></param>
        /// <returns></returns>
        [Obsolete(
            "The following method should not be used anymore, Please use the ICovOptionProductHelper interface (RetrieveApplicableCovOptionProductsForInsuredAsync)")]
        List<CovOptionProduct> RetrieveApplicableCovOptionProductsForInsured(int insuredId,
			CoverageProductCode? coverageProductCode = null, string covOptionProductUniqueIdentifier = null);

        /// <summary>
        /// Used to retrieve the applicable covered option products for the provided insured ID
        /// </summary>
        /// <param name="insuredId"></param>
        /// <param name="coverageProductCode"></param>
        /// <param name="covOptionProductUniqueIdentifier"></param>
        /// <returns></returns>
		[Obsolete(
            "The following method should not be used anymore, Please use the ICovOptionProductHelper interface (RetrieveApplicableCovOptionProductsForInsuredAsync)")]
        Task<List<CovOptionProduct>> RetrieveApplicableCovOptionProductsForInsuredAsync(int insuredId,
			CoverageProductCode? coverageProductCode = null, string covOptionProductUniqueIdentifier = null);

        /// <summary>
        /// Used to retrieve the applicable covered option products for the provided insured entity
        /// </summary>
        /// <param name="insuredEntity"></param>
        /// <param name="coverageProductCode"></param>
        /// <param name="covOptionProductUniqueIdentifier"></param>
        /// <returns></returns>
		[Obsolete(
            "The following method should not be used anymore, Please use the ICovOptionProductHelper interface (RetrieveApplicableCovOptionProductsForInsuredAsync)")]
        List<CovOptionProduct> RetrieveApplicableCovOptionProductsForInsured(Insured insuredEntity, CoverageProductCode? coverageProductCode = null,
                                                                             string covOptionProductUniqueIdentifier = null);

		/// <summary>
		/// Used to check whether a specific Covered Option Product is available for a specific insured
		/// </summary>
		/// <param name="insuredId"></param>
		/// <param name="covOptionProductUniqueIdentifier"></param>
		/// <param name="coverageProductCode"></param>
		/// <returns></returns>
		bool IsCovOptionProductApplicableForInsured(int insuredId, string covOptionProductUniqueIdentifier,
			CoverageProductCode? coverageProductCode = null);

		/// <summary>
		/// Used to check whether a specific Covered Option Product is available for a specific insured
		/// </summary>
		/// <param name="insuredId"></param>
		/// <param name="covOptionProductUniqueIdentifier"></param>
		/// <param name="coverageProductCode"></param>
		/// <returns></returns>
		Task<bool> IsCovOptionProductApplicableForInsuredAsync(int insuredId, string covOptionProductUniqueIdentifier,
			CoverageProductCode? coverageProductCode = null);

		/// <summary>
		/// Used to check whether a specific Covered Option Product is available for a specific insured
		/// </summary>
		/// <param name="insuredEntity"></param>
		/// <param name="covOptionProductUniqueIdentifier"></param>
		/// <param name="coverageProductCode"></param>
		/// <returns></returns>
		bool IsCovOptionProductApplicableForInsured(Insured insuredEntity, string covOptionProductUniqueIdentifier,
			CoverageProductCode? coverageProductCode = null);
	}
}
