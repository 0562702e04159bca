using System.Threading.Tasks;
using FendeVan.Core.Workflows.Synchronization.Queries;

namespace FendeVan.Core.Workflows.Synchronization.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with query synchronization portfolio display informations
    /// </summary>
    public interface ISyncPortfolioDisplayInfoHelper
    {
        /// <summary>
        /// Get synchronization portfolio display information
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        Task<SyncPortfolioDisplayInfoQueryResponse> GetSyncPortfolioDisplayInformation(SyncPortfolioDisplayInfoQuery query);
    }
}
