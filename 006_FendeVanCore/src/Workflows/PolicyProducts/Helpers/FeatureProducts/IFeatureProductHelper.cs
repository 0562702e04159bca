using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.FeatureProducts
{
    /// <summary>
    /// Used to help with the retrieval of the feature products
    /// </summary>
    public interface IFeatureProductHelper
    {
        /// <summary>
        /// Used to retrieve all of the available feature products
        /// </summary>
        /// <param name="featureMappingCode"></param>
        /// <param name="inputPolicyProduct"></param>
        /// <returns></returns>
        List<FeatureProduct> RetrieveAllAvailableFeatureProducts(
            FeatureMappingCode featureMappingCode = FeatureMappingCode.Annuity, PolicyProduct inputPolicyProduct = null);

        /// <summary>
        /// Used to retrieve all of the available feature products for the provided annuity
        /// </summary>
        /// <param name="annuityEntity"></param>
        /// <param name="featureMappingCode"></param>
        /// <param name="inputPolicyProduct"></param>
        /// <returns></returns>
        List<FeatureProduct> RetrieveApplicableFeatureProductsForAnnuity(Annuity annuityEntity,
                                                                         FeatureMappingCode featureMappingCode = FeatureMappingCode.Annuity,
                                                                         PolicyProduct inputPolicyProduct = null);
    }
}
