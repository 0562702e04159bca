/*
 * Carries the portfolio id for one async ShortBus request, answered with a
 * SyncGetPortfolioCommandResponse holding the status and the portfolio.
 */
using ShortBus;
using SyncGetPortfolioCommandResponse = FendeVan.Core.Workflows.Synchronization.Commands.SyncGetPortfolioCommandResponse;

namespace FendeVan.Desktop.CoreNew.Providers.Synchronization.Command
{
    public class SyncGetPortfolioCommand : IAsyncRequest<SyncGetPortfolioCommandResponse>
    {
        public int PortfolioId { get; set; }
    }
}
