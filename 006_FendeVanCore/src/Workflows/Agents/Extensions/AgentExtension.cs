using System.Linq;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Agents.Extensions
{
  public static class AgentExtension
  {
    /// <summary>
    /// Whether one of the agent's roles holds the permission of this name; the entity form of
    /// AgentInformation.AgentHasPermission.
    /// </summary>
    public static bool AgentHasPermission(this Agent agent, string permissionName)
    {
      return agent.AgentRoles != null && agent.AgentRoles.Any(agentRole => agentRole.Role?.RolePermissions != null && agentRole.Role.RolePermissions.Any(rp => rp.Permission?.Name == permissionName));
    }
  }
}
