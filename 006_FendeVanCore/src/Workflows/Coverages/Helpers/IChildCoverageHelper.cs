using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    /// <summary>
    /// ChildCoverageHelper interface
    /// </summary>
    public interface IChildCoverageHelper
    {
        /// <summary>
        /// Get Child coverages by parent coverage id
        /// </summary>
        /// <param name="parentCoverageId"></param>
        /// <returns></returns>
        Task<List<Coverage>> GetChildCoverages(int parentCoverageId);

        /// <summary>
        /// Get Child coverages by parent coverage id
        /// </summary>
        /// <param name="parentCoverageId"></param>
        /// <returns></returns>
        List<Coverage> GetChildCoveragesSync(int parentCoverageId);

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="parentCoverageId"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Task<bool> DeleteChildCoverages(int parentCoverageId, IFendeVanDbContext dbContext = null);

        /// <summary>
        /// Delete Sync
        /// </summary>
        /// <param name="parentCoverageId"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        bool DeleteChildCoveragesSync(int parentCoverageId, IFendeVanDbContext dbContext = null);
    }
}
