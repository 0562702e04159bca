/*
 * Loads the coverage products of a policy product. The product is given either by its code with an
 * optional version code or as a PolicyProduct, plus an optional coverage product code.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Repositories
{
    public interface ICoverageProductsRepository
    {
        Task<IList<CoverageProduct>> GetProductCoveragesAsync(string policyProductCode, string policyProductVersionCode = null, CoverageProductCode? coverageProductCode = null);
        Task<IList<CoverageProduct>> GetProductCoveragesAsync(PolicyProduct policyProduct, CoverageProductCode? coverageProductCode = null);
    }
}
