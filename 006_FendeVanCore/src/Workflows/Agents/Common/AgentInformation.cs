using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Roles.Common;

namespace FendeVan.Core.Workflows.Agents.Common
{
	/// <summary>
	/// An agent with its roles and user group, as built by the roles helper.
	/// </summary>
	public class AgentInformation
	{
		public int AgentId { get; set; }
		public string AgentFirstName { get; set; }
		public string AgentLastName { get; set; }
		public string Code { get; set; }
		public List<RoleInformation> Roles { get; set; }
		public string UserGroup { get; set; }

		/// <summary>
		/// Whether one of the agent's roles holds the permission of this name.
		/// </summary>
		public bool AgentHasPermission(string permissionName)
		{
			return Roles != null && Roles.Any(role => role.Permissions != null && role.Permissions.Any(p => p.Name == permissionName));
		}
	}
}
