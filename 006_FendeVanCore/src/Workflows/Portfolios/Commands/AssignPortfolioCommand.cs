/*
 * Request to assign a list of portfolios to an agent, with a connected agent name and a
 * home-office flag.
 */
using System.Collections.Generic;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class AssignPortfolioCommand : IAsyncRequest<AssignPortfolioCommandResponse>
    {
        public List<int> PortfolioIds { get; set; }

        public int AgentId { get; set; }

        public string ConnectedAgent { get; set; }

        public bool IsHomeOffice { get; set; }
    }
}
