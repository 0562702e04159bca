using ShortBus;
using System;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Synchronization.Queries
{
    /// <summary>
    /// Requête all within a single query syncing process.
    /// </summary>
    public class SyncPortfolioDisplayInfoQuery : IAsyncRequest<SyncPortfolioDisplayInfoQueryResponse>
    {
        /// <summary>
        /// Code of the advisor whose own portfolios and whose delegates' portfolios are listed.
        /// </summary>
        public String AgentCode { get; set; }
    }
}
