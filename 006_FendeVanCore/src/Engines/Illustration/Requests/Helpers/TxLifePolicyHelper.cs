namespace FendeVan.Core.Engines.Illustration.Requests.Helpers
{
    using FendeVan.Core.Models;
    using FendeVan.Core.Models.ACORD2;
    using FendeVan.Core.Models.Constants;
    using FendeVan.Shared.Infrastructure.Ninject;
    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
    using FendeVan.Core.Models.Constants;
    using Ninject;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Tx Life policy helper service
    /// </summary>
    [BindAttribute]
    public class TxLifePolicyHelper : ITxLifePolicyHelper
    {
        /// <summary>
        /// The Ninject fendevan kernel
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;

        public TxLifePolicyHelper(IFendeVanKernel fendeVanKernel)
        {
            this._fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// Get policy duration
        /// </summary>
        /// <param name="policyEntity">The policy entity</param>
        /// <param name="policyProduct">The policy product</param>
        /// <param name="ageCalculationMethod">The age calculation method</param>
        /// <param name="coverageProductCode">The coverage product code</param>
        /// <returns>The longest duration of the base coverages</returns>
        public async Task<int> GetPolicyDuration(Policy policyEntity, PolicyProduct policyProduct, AgeCalculationMethod ageCalculationMethod, CoverageProductCode coverageProductCode = CoverageProductCode.Base)
        {
            // The coverage helper is resolved from the kernel on each call and is not injected.
            var txlifeCoverageHelper = this._fendeVanKernel.Get<ITxLifeCoverageHelper>();

            // Only top-level base coverages with no parent are measured, and their durations are
            // awaited together. The coverageProductCode parameter does not affect the filter.
            var durations = await Task.WhenAll(policyEntity.Coverages
                .Where(c => c.CoverageType == CoverageType.Coverage && c.ProductCode == CoverageProductCode.Base && c.ParentCoverage == null)
                .Select(coverage => txlifeCoverageHelper.GetCoverageDuration(coverage, policyProduct, ageCalculationMethod)));

            // With no matching coverage, DefaultIfEmpty makes the result 0 instead of Max
            // throwing.
            return durations.DefaultIfEmpty().Max();
        }
    }
}
