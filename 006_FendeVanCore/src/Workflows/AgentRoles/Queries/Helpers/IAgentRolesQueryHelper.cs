/*
 * Contract for reading agents' role assignments as AgentInformation, either for one agent id or
 * for all agents, each in async and sync forms.
 */
using FendeVan.Core.Workflows.Agents.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.AgentRoles.Queries.Helpers
{
    public interface IAgentRolesQueryHelper
    {
        Task<AgentInformation> AgentRolesFromAgentIdAsync(int agentId);
        AgentInformation AgentRolesFromAgentId(int agentId);

        Task<List<AgentInformation>> AllAgentRolesAsync();
        List<AgentInformation> AllAgentRoles();
    }
}
