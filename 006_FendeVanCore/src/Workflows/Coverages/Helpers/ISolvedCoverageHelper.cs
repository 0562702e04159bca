using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using System.Linq;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    /// <summary>
    /// SolvedCoverageHelper interface
    /// </summary>
    public interface ISolvedCoverageHelper
    {
        /// <summary>
        /// Retrieve solved coverage
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Coverage? Get(int policyId, IFendeVanDbContext dbContext);

        /// <summary>
        /// Retrieve solved coverage asynchronously
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Task<Coverage?> GetAsync(int policyId, IFendeVanDbContext dbContext);

        /// <summary>
        /// Retrieve solved coverage
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        IQueryable<Coverage?> QuerySolvedCoverage(int policyId, IFendeVanDbContext dbContext);
    }
}
