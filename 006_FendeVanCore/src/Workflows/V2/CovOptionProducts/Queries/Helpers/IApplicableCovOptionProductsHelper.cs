using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.V2.CovOptionProducts.Common;

namespace FendeVan.Core.Workflows.V2.CovOptionProducts.Queries.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with get applicable cov option products
    /// </summary>
    public interface IApplicableCovOptionProductsHelper
    {
        /// <summary>
        /// Gets applicable cov option products for insured
        /// </summary>
        Task<List<CovOptionProductInformation>> GetByInsured(int insuredId,
            CoverageProductCode? parentCoverageProductCode, IFendeVanDbContext dbContext = null);

        /// <summary>
        /// Gets applicable cov option products for policy
        /// </summary>
        Task<List<CovOptionProductInformation>> GetByPolicy(int policyId,
            CoverageProductCode? parentCoverageProductCode, IFendeVanDbContext dbContext = null);

        /// <summary>
        /// Checks if the cov option product is applicable for an insured
        /// </summary>
        Task<bool> IsApplicableForInsured(int insuredId, string uniqueIdentifier,
            CoverageProductCode? parentCoverageProductCode, IFendeVanDbContext dbContext = null);

        /// <summary>
        /// Checks if the cov option product is applicable for a policy
        /// </summary>
        Task<bool> IsApplicableForPolicy(int policyId, string uniqueIdentifier,
            CoverageProductCode? parentCoverageProductCode, IFendeVanDbContext dbContext = null);
    }
}
