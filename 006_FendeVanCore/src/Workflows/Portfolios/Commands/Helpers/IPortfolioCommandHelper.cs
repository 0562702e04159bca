using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Portfolios.Common;

namespace FendeVan.Core.Workflows.Portfolios.Commands.Helpers
{
    /// <summary>
    /// Reassigns cases among agents.
    /// </summary>
    public interface IPortfolioCommandHelper
    {
        /// <summary>
        /// Asynchronously assign a case to an agent.
        /// </summary>
        Task<AssignPortfolioInformation> AssignCase(int portfolioId, int agentId, string connectedAgent, bool isHomeOffice);

        /// <summary>
        /// Asynchronously assign a list of cases to an agent.
        /// </summary>
        Task<AssignPortfolioInformation> AssignListCases(List<int> portfolioId, int agentId, string connectedAgent, bool isHomeOffice);

        /// <summary>
        /// Moves all cases from one agent to another; the bool result reports the outcome.
        /// </summary>
        Task<bool> AssignCases(int fromAgentId, int toAgentId);

    }
}
