/*
 * Finds the coverage products of a policy product and can narrow them to one coverage product
 * code. One overload matches on product code and version against the list from
 * IPolicyProductsRepository. The other overload reads a PolicyProduct the caller already holds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Repositories
{
    [Bind]
    public class CoverageProductsRepository : ICoverageProductsRepository
    {
        private readonly IPolicyProductsRepository _policyProductsRepository;

        public CoverageProductsRepository(IPolicyProductsRepository policyProductsRepository)
        {
            _policyProductsRepository = policyProductsRepository;
        }

        public async Task<IList<CoverageProduct>> GetProductCoveragesAsync(string policyProductCode,
            string policyProductVersionCode = null,
            CoverageProductCode? coverageProductCode = null)
        {
            // An empty or null version code matches only products whose own version code is also
            // empty or null. A given version code must match exactly, and the first match in the
            // list is used.
            var policyProduct = _policyProductsRepository.PolicyProducts.FirstOrDefault(x =>
                x.ProductCode == policyProductCode &&
                (string.IsNullOrEmpty(policyProductVersionCode) && string.IsNullOrEmpty(x.ProductVersionCode) ||
                 !string.IsNullOrEmpty(policyProductVersionCode) && x.ProductVersionCode == policyProductVersionCode));
            // Returns null rather than an empty list when no product matches. When
            // coverageProductCode has no value, every coverage product is kept.
            return policyProduct?.LifeProduct.CoverageProductList.Where(cp => !coverageProductCode.HasValue || cp.ProductCode == coverageProductCode.GetValueOrDefault()).ToList();
        }

        public async Task<IList<CoverageProduct>> GetProductCoveragesAsync(PolicyProduct policyProduct,
            CoverageProductCode? coverageProductCode = null)
        {
            // Runs the same coverage-code filter as the lookup overload on the supplied product,
            // always returning a new list.
            return policyProduct.LifeProduct.CoverageProductList.Where(cp => !coverageProductCode.HasValue || cp.ProductCode == coverageProductCode.GetValueOrDefault()).ToList();
        }
    }
}
