using FendeVan.Core.Workflows.Coverages.Common;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Queries.Helpers
{
    ///<summary>
    /// Interface spécifique à l'application pour le coverageProductsQueryHelper
    ///</summary>
    public interface IIPACoverageProductsQueryHelper
    {
        /// <summary>
        /// Both ids must refer to the same policy. The result holds the product catalogue query for
        /// that coverage.
        /// </summary>
        Task<CoveragesQueryContainer> CoverageProductsQuery(int policyId, int coverageId);
    }
}
