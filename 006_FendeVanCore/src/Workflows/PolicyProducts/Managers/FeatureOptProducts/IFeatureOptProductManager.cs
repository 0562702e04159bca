using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.FeatureOptProducts
{
	/// <summary>
	/// Used to define the common methods pertaining to the retrieval of feature opt products
	/// </summary>
	public interface IFeatureOptProductManager
	{
		/// <summary>
		/// Used to retrieve all available feature opt products
		/// </summary>
		/// <param name="featureMappingCode"></param>
		/// <returns></returns>
		List<FeatureOptProduct> AllAvailableFeatureOptProducts(FeatureMappingCode featureMappingCode = FeatureMappingCode.Annuity);

		/// <summary>
		/// Used to retrieve the applicable feature opt products for an annuity
		/// </summary>
		/// <param name="annuityId"></param>
		/// <param name="transactionType"></param>
		/// <returns></returns>
		List<FeatureOptProduct> RetrieveApplicableFeatureOptProductsForAnnuity(int annuityId, TransactionType transactionType);

		/// <summary>
		/// Used to retrieve the applicable feature opt products for an annuity
		/// </summary>
		/// <param name="annuityId"></param>
		/// <param name="transactionType"></param>
		/// <returns></returns>
		Task<List<FeatureOptProduct>> RetrieveApplicableFeatureOptProductsForAnnuityAsync(int annuityId,
			TransactionType transactionType);

		/// <summary>
		/// Used to retrieve the applicable feature opt products for an annuity
		/// </summary>
		/// <param name="annuityEntity"></param>
		/// <param name="transactionType"></param>
		/// <returns></returns>
		List<FeatureOptProduct> RetrieveApplicableFeatureOptProductsForAnnuity(Annuity annuityEntity, TransactionType transactionType);
	}
}
