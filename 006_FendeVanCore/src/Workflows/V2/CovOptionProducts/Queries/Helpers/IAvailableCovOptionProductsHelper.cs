using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.V2.CovOptionProducts.Common;

namespace FendeVan.Core.Workflows.V2.CovOptionProducts.Queries.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with get available cov option products
    /// </summary>
    public interface IAvailableCovOptionProductsHelper
    {
        /// <summary>
        /// Gets available cov option products
        /// </summary>
        Task<List<CovOptionProductInformation>> Get(CoverageProductCode parentCoverageProductCode);

        /// <summary>
        /// Gets available cov option products by unique identifier
        /// </summary>
        Task<CovOptionProductInformation> Get(CoverageProductCode parentCoverageProductCode, string uniqueIdentifier);
    }
}
