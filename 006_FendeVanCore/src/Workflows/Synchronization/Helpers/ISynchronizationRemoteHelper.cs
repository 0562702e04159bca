/*
 * Remote side of portfolio synchronization, mirroring the local helper: lists remote portfolios
 * for display, fetches one portfolio, and sets one.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Synchronization;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Core.Workflows.Synchronization.Helpers
{
    public interface ISynchronizationRemoteHelper
    {
        Task<IList<SyncPortfolioDisplayInformation>> GetAllRemotePortfolios();
        Task<Portfolio> GetRemotePortfolio(int? portfolioId);
        /// <summary>
        /// The second id is nullable, so a call may pass null for it.
        /// </summary>
        Task<SynchronizationStatus> SetRemotePortfolio(int portfolioId, int? serverPortfolioI);
    }
}
