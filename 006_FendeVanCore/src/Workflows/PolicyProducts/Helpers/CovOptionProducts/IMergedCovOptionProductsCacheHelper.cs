using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.CovOptionProducts
{
    /// <summary>
    /// Interface for the <see cref="MergedCovOptionProductsCacheHelper"/> implementation.
    /// </summary>
    public interface IMergedCovOptionProductsCacheHelper
    {
        /// <summary>
        /// Adds a group of <see cref="CovOptionProduct"/>s that have been already merged using <see cref="CovOptionProductHelper.MergeCovOptionProductsGroupedByCoverageProducts(List{CovOptionProduct})"/>.
        /// </summary>
        /// <param name="coverageProducts"></param>
        /// <param name="covOptionProducts"></param>
        /// <param name="replaceIfExists"></param>
        /// <param name="innerPolicyProduct"></param>
        /// <returns></returns>
        bool AddMergedCovOptionProducts(List<CoverageProduct> coverageProducts, List<CovOptionProduct> covOptionProducts, bool replaceIfExists = false,
            PolicyProduct innerPolicyProduct = null);

        /// <summary>
        /// Gets the cached values of <see cref="CovOptionProduct"/>s for a specified group of <see cref="CoverageProduct"/>s.
        /// If the values of <see cref="CovOptionProduct"/>s have not been previously added, this method will return <see langword="null"/>.
        /// </summary>
        /// <param name="coverageProducts"></param>
        /// <param name="innerPolicyProduct"></param>
        /// <returns></returns>
        List<CovOptionProduct> GetMergedCovOptionProducts(List<CoverageProduct> coverageProducts, PolicyProduct innerPolicyProduct = null);

        /// <summary>
        /// Indicates whether the values of <see cref="CovOptionProduct"/>s for a specified group of <see cref="CoverageProduct"/>s have been previously added.
        /// </summary>
        /// <param name="coverageProducts"></param>
        /// <param name="innerPolicyProduct"></param>
        /// <returns></returns>
        bool ContainsMergedCovOptionProducts(List<CoverageProduct> coverageProducts, PolicyProduct innerPolicyProduct = null);
    }
}
