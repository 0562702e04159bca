/*
 * Result of assigning portfolios to one agent: the agent's id and names, plus the data the
 * CommandResponse base carries.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class AssignPortfolioCommandResponse : CommandResponse
    {
        public int PortfolioId { get; set; }
        public int AgentId { get; set; }
        public string AgentFirstName { get; set; }
        public string AgentLastName { get; set; }
    }
}
