using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Synchronization.Queries;

namespace FendeVan.Core.Workflows.Synchronization.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with Synchronization
    /// </summary>
    public interface  ISynchronizationHelper
    {
        /// <summary>
        /// Gets all portfolios that are not synchronized
        /// </summary>
        /// <returns>the unsynchronized portfolios</returns>
        Task<IList<SynchronizationRow>> GetAllUnSyncPortfolios();
    }
}
