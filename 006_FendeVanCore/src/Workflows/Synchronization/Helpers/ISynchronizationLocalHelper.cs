/*
 * Local side of portfolio synchronization: lists local portfolios as display rows, loads one
 * portfolio by server id and synchronization type, and sets one, returning a status.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Synchronization;
using FendeVan.Core.Workflows.Synchronization.Commands;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Core.Workflows.Synchronization.Helpers
{
    public interface ISynchronizationLocalHelper
    {
        Task<IList< SyncPortfolioDisplayInformation>> GetAllLocalPortfolios();
        /// <summary>
        /// portfolioServerId is nullable, so null can be passed through.
        /// </summary>
        Task<Portfolio> GetLocalPortfolio(int? portfolioServerId, SynchronizationType synchronizationType);
        Task<SynchronizationStatus> SetLocalPortfolio(int portfolioServerId);
    }
}
