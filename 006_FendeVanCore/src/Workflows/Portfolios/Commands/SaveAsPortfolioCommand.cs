/*
 * Request to copy a portfolio under a new case name for an agent, answered with the same response
 * as a normal save.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class SaveAsPortfolioCommand : IAsyncRequest<SavePortfolioCommandResponse>
    {
        public int AgentId { get; set; }

        public int PortfolioId { get; set; }

        public string CaseName { get; set; }

        public string ConnectionId { get; set; }

        public bool IsHomeOffice { get; set; }
    }
}
