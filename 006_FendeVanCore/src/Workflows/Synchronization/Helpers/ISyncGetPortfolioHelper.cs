using System.Threading.Tasks;
using FendeVan.Core.Workflows.Synchronization.Commands;

namespace FendeVan.Core.Workflows.Synchronization.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with get synchronous portfolios Ie
    /// </summary>
    public interface ISyncGetPortfolioHelper
    {
        /// <summary>
        /// Produces the portfolio for a sync get command; the result comes back as the matching
        /// command response type.
        /// </summary>
        Task<SyncGetPortfolioCommandResponse> GetSyncPortfolio(SyncGetPortfolioCommand command);
    }
}
