using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using System.Collections.Generic;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    /// <summary>
    /// IndexOfCoverageHelper interface
    /// </summary>
    public interface IIndexOfCoverageHelper
    {
        /// <summary>
        /// Method that returns index of coverage
        /// </summary>
        /// <param name="coverage"></param>
        /// <returns></returns>
        int? IndexOfCoverage(Coverage coverage);

        /// <summary>
        /// Method that returns index of coverage retrieving the coverage from db
        /// </summary>
        /// <param name="coverageId"></param>
        /// <param name="inputDbContext"></param>
        /// <returns></returns>
        int GetCoverageIndex(int coverageId, IFendeVanDbContext? inputDbContext = null);

        /// <summary>
        /// Method that returns index of coverage retrieving the coverage from db
        /// </summary>
        /// <param name="coverageId"></param>
        /// <param name="inputDbContext"></param>
        /// <returns></returns>
        Task<int> GetCoverageIndexAsync(int coverageId, IFendeVanDbContext? inputDbContext = null);

        /// <summary>
        /// Get the indexes (order in list) of the coverages for a specific policy.
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="inputDbContext"></param>
        /// <returns>A dictionary containing the coverageId as key and the index the value</returns>
        Task<Dictionary<int, int>> GetCoveragesIndexAsync(int policyId, IFendeVanDbContext? inputDbContext = null);
    }
}
