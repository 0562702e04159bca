using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.FeatureProducts
{
	/// <summary>
	/// Used to define the common methods pertaining to the retrieval of feature product
	/// </summary>
	public interface IFeatureProductManager
	{
		/// <summary>
		/// Used to retrieve all available the feature products
		/// </summary>
		/// <param name="featureMappingCode"></param>
		/// <returns></returns>
		List<FeatureProduct> AllAvailableFeatureProducts(FeatureMappingCode featureMappingCode = FeatureMappingCode.Annuity);

        /// <summary>
        /// Used to retrieve the applicable feature products for an annuity
        /// </summary>
        /// <param name="annuityId"></param>
        /// <param name="featureMappingCode"></param>
        /// <returns></returns>
        List<FeatureProduct> RetrieveApplicableFeatureProductsForAnnuity(int annuityId,
			FeatureMappingCode featureMappingCode = FeatureMappingCode.Annuity);

		/// <summary>
		/// Used to retrieve the applicable feature products for an annuity
		/// </summary>
		/// <param name="annuityId"></param>
		/// <param name="featureMappingCode"></param>
		/// <returns></returns>
		Task<List<FeatureProduct>> RetrieveApplicableFeatureProductsForAnnuityAsync(int annuityId,
			FeatureMappingCode featureMappingCode = FeatureMappingCode.Annuity);

		/// <summary>
		/// Used to retrieve the applicable feature products for an annuity
		/// </summary>
		/// <param name="annuityEntity"></param>
		/// <param name="featureMappingCode"></param>
		/// <returns></returns>
		List<FeatureProduct> RetrieveApplicableFeatureProductsForAnnuity(Annuity annuityEntity,
			FeatureMappingCode featureMappingCode = FeatureMappingCode.Annuity);
	}
}
