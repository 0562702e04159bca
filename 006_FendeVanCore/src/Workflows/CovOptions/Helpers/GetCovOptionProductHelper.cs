/*
 * Finds the CovOption product for an optional benefit coverage. It goes from the coverage to its
 * first insured, then to that insured's base coverage. It finds the coverage product for that base
 * coverage under the policy product. Finally it picks the available CovOption product that matches
 * the coverage's product code. If any step finds nothing, it returns null.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CoverageProducts;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CovOptionProducts;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    [Bind]
    public class GetCovOptionProductHelper : IGetCovOptionProductHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public GetCovOptionProductHelper(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        public virtual async Task<CovOptionProduct> Get(Coverage coverage, PolicyProduct policyProduct)
        {
            // Only the first insured coverage is used, and the null-conditional makes a coverage
            // with no insureds end as null.
            var insured = coverage.InsuredCoverages
                .FirstOrDefault()
                ?.Insured;

            // The base coverage is the insured's first coverage whose type is
            // CoverageType.Coverage.
            var baseCoverage = insured
                ?.InsuredCoverages
                .FirstOrDefault(ic => ic.Coverage.CoverageType == CoverageType.Coverage)
                ?.Coverage;

            if (baseCoverage is null)
            {
                return null;
            }

            // The coverage product is chosen by the base coverage's id, not by the optional
            // benefit's own id.
            var coverageProduct = _fendeVanKernel.Get<ICoverageProductHelper>()
                .RetrieveApplicableCoverageProduct(baseCoverage.CoverageId, policyProduct);

            if (coverageProduct is null)
            {
                return null;
            }

            // The coverage's own ProductCode picks which CovOption product under that coverage
            // product is returned.
            return _fendeVanKernel.Get<ICovOptionProductHelper>()
                .RetrieveAvailableCovOptionProduct(coverageProduct, coverage.ProductCode);
        }
    }
}
