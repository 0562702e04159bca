using System.Threading.Tasks;
using FendeVan.Core.Workflows.Synchronization.Commands;

namespace FendeVan.Core.Workflows.Synchronization.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with set sync portfolio command
    /// </summary>
    public interface ISyncSetPortfolioHelper
    {
        /// <summary>
        /// Applies a sync set command to a portfolio and reports the outcome in its response.
        /// </summary>
        Task<SyncSetPortfolioCommandResponse> SetSyncPortfolio(SyncSetPortfolioCommand command);
    }
}
