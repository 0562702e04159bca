/*
 * Contract for changing agent-to-role assignments, with every operation in a synchronous form and
 * a Task-returning form taking the same arguments.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.AgentRoles.Commands.Helpers
{
    public interface IAgentRolesCommandHelper
    {
        void CreateAgentRoles(int agentId, ICollection<int> roleIds);
        Task CreateAgentRolesAsync(int agentId, ICollection<int> roleIds);

        void DeleteAgentRoles(int agentId, ICollection<int> roleIds);
        Task DeleteAgentRolesAsync(int agentId, ICollection<int> roleIds);

        /// <summary>
        /// Keyed by role id alone, with no agent id, unlike the other deletes.
        /// </summary>
        void DeleteAgentRolesFromRoleId(int roleId);
        Task DeleteAgentRolesFromRoleIdAsync(int roleId);

        /// <summary>
        /// Takes role names instead of numeric role ids.
        /// </summary>
        void UpdateAgentRoles(int agentId, ICollection<string> roleNames);
        Task UpdateAgentRolesAsync(int agentId, ICollection<string> roleNames);
    }
}
