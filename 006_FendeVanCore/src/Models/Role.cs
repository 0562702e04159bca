/*
 * Defines a named role, which is linked to agents through AgentRole rows and to permissions
 * through RolePermission rows.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Models
{
    /// <summary>
    /// Internal representation of the Illustration Server's Roles object.
    /// </summary>
    public class Role
    {
        /// <summary>
        /// Both link collections are created here, so neither is null on a new Role.
        /// </summary>
        public Role()
        {
            RolePermissions = new List<RolePermission>();
            AgentRoles = new List<AgentRole>();
        }

        public int RoleId { get; set; }

        public string Name { get; set; }

        public virtual ICollection<AgentRole> AgentRoles { get; set; }

        public virtual ICollection<RolePermission> RolePermissions { get; set; }
    }
}
