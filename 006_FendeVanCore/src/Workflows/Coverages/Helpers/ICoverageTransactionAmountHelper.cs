using FendeVan.Core.Models.DatabaseContexts;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    /// <summary>
    /// CoverageTransactionAmountHelper interface
    /// </summary>
    public interface ICoverageTransactionAmountHelper
    {
        /// <summary>
        /// Retrieve solved coverage transaction amount in asynchronous way
        /// </summary>
        /// <param name="coverageId"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Task<decimal> RetrieveSolved(int coverageId, IFendeVanDbContext dbContext = null);

        /// <summary>
        /// Retrieve solved coverage transaction amount in synchronous way
        /// </summary>
        /// <param name="coverageId"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        decimal RetrieveSolvedSync(int coverageId, IFendeVanDbContext dbContext = null);

        /// <summary>
        /// Retrieve specified coverage transaction amount in asynchronous way
        /// </summary>
        /// <param name="coverageId"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Task<decimal> RetrieveSpecified(int coverageId, IFendeVanDbContext dbContext = null);
        
        /// <summary>
        /// Retrieve specified coverage transaction amount in synchronous way
        /// </summary>
        /// <param name="coverageId"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        decimal RetrieveSpecifiedSync(int coverageId, IFendeVanDbContext dbContext = null);
    }
}
