using ShortBus;
using FendeVan.Shared.EApp.Commands.SaveEApp;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    /// <summary>
    /// Request pairing an optional EApp id with an optional portfolio id.
    /// </summary>
    public class SavePortfolioEAppCommand : IAsyncRequest<SavePortfolioEAppCommandResponse>
    {
        public int? EAppId { get; set; }
        
        public int? PortfolioId { get; set; }
    }
}
