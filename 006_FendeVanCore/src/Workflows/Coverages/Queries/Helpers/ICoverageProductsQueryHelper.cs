using FendeVan.Core.Workflows.Coverages.Common;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Queries.Helpers
{
    /// <summary>
    /// CoverageProductsQueryHelper interface
    /// </summary>
    public interface ICoverageProductsQueryHelper
    {
        /// <summary>
        /// Get coverage products
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="coverageId"></param>
        /// <returns></returns>
        Task<CoveragesQueryContainer?> CoverageProductsQuery(int policyId, int? coverageId);
    }
}
