using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.FeatureProducts
{
    /// <summary>
    /// Used to filter the list of feature products based on prepared conditions
    /// </summary>
    public interface IFeatureProductFilterHelper
    {
        /// <summary>
        /// Used to filter the list by the feature mapping code
        /// </summary>
        /// <param name="list"></param>
        /// <param name="featureMappingCode"></param>
        /// <returns></returns>
        List<FeatureProduct> FilterByFeatureMappingCode(List<FeatureProduct> list, FeatureMappingCode featureMappingCode);

        /// <summary>
        /// Used to filter the provided list by the common Annuity information
        /// </summary>
        /// <param name="list"></param>
        /// <param name="annuity"></param>
        /// <param name="jurisdiction"></param>
        /// <returns></returns>
        List<FeatureProduct> FilterByAnnuityInformation(List<FeatureProduct> list, Annuity annuity, string jurisdiction);
    }
}
