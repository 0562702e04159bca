/*
 * Request message carrying an agent and an optional portfolio and policy to mark as an opening.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class AddPortfolioOpeningCommand : IAsyncRequest<AddPortfolioOpeningCommandResponse>
    {
        public int AgentId { get; set; }
        public int? PortfolioId { get; set; }
        public int? PolicyId { get; set; }
    }
}
