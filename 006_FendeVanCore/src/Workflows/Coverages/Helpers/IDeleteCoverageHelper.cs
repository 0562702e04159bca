using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    /// <summary>
    /// DeleteCoverageHelper interface
    /// </summary>
    public interface IDeleteCoverageHelper
    {
        /// <summary>
        /// Delete coverage
        /// </summary>
        /// <param name="dbContext"></param>
        /// <param name="coverageToDelete"></param>
        /// <param name="policy"></param>
        /// <returns></returns>
        Task<List<int>> DeleteCoverage(IFendeVanDbContext dbContext, Coverage coverageToDelete, Policy policy);

        /// <summary>
        /// Delete coverage sync
        /// </summary>
        /// <param name="dbContext"></param>
        /// <param name="coverageToDelete"></param>
        /// <param name="policy"></param>
        /// <returns></returns>
        List<int> DeleteCoverageSync(IFendeVanDbContext dbContext, Coverage coverageToDelete, Policy policy);
    }
}
