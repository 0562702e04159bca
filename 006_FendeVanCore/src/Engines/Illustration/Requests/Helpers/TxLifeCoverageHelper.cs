namespace FendeVan.Core.Engines.Illustration.Requests.Helpers
{
    using FendeVan.Core.Models;
    using FendeVan.Core.Models.ACORD2;
    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
    using FendeVan.Core.Models.Constants;
    using System.Linq;
    using System.Threading.Tasks;
    using FendeVan.Core.Workflows.PolicyProducts.Extensions;

    /// <summary>
    /// Tx Life coverage helper
    /// </summary>
    [BindAttribute]
    public class TxLifeCoverageHelper : ITxLifeCoverageHelper
    {
        /// <summary>
        /// Get coverage duration
        /// </summary>
        /// <param name="coverageEntity">The coverage entity</param>
        /// <param name="policyProduct">The policy product</param>
        /// <param name="ageCalculationMethod">The age calculation method</param>
        /// <returns>The coverage duration in years</returns>
        public async Task<int> GetCoverageDuration(Coverage coverageEntity, PolicyProduct policyProduct, AgeCalculationMethod ageCalculationMethod)
        {
            // An early-termination duration on the coverage overrides the product's term.
            if (coverageEntity.EarlyCoverageTermination && coverageEntity.CoverageDuration.HasValue)
            {
                return coverageEntity.CoverageDuration.Value;
            }

            // First throws if no coverage product matches the identifier. A product with no
            // initial premium renewal years gives 0.
            return policyProduct.LifeProduct.CoverageProductList.AsQueryable().FilterByCoverageUniqueIdentifier(coverageEntity.CoverageProductIdentifier()).First().InitialPremRenewYrs.GetValueOrDefault();
        }
    }
}
