using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.FeatureOptProducts
{
	/// <summary>
	/// Used to help with the retrieval of the feature opt products
	/// </summary>
	public interface IFeatureOptProductHelper
	{
		/// <summary>
		/// Used to retrieve all feature opt products
		/// </summary>
		/// <param name="inputPolicyProduct"></param>
		/// <returns></returns>
		List<FeatureOptProduct> RetrieveAllAvailableFeatureOptProducts(PolicyProduct inputPolicyProduct = null);

		/// <summary>
		/// Used to retrieve all of the applicable feature options for the annuity
		/// </summary>
		/// <param name="annuityEntity"></param>
		/// <param name="transactionType"></param>
		/// <param name="inputPolicyProduct"></param>
		/// <returns></returns>
		List<FeatureOptProduct> RetrieveApplicableFeatureOptProductsForAnnuity(Annuity annuityEntity,
			TransactionType transactionType,
			PolicyProduct inputPolicyProduct = null);
	}
}
