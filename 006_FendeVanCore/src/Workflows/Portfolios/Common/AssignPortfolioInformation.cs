/*
 * Row pairing a portfolio id with the id and name of the agent it is assigned to.
 */
namespace FendeVan.Core.Workflows.Portfolios.Common
{
    public class AssignPortfolioInformation
    {
        public int PortfolioId { get; set; }

        public int AgentId { get; set; }

        public string AgentFirstName { get; set; }

        public string AgentLastName { get; set; }
    }
}
