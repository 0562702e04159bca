/*
 * Request to validate a portfolio before synchronization, carrying its server id and the agent
 * code to check against it.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Synchronization.Commands
{
    public class SyncValidatePortfolioCommand : IAsyncRequest<SyncValidatePortfolioCommandResponse>
    {
        #region Publics
        public int? PortfolioServerId { get; set; }
        public string AgentCode { get; set; }
        #endregion
    }
}
