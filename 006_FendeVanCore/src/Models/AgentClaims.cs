/*
 * Gathers an agent's names, code, user group, delegate agents, role information and desktop token
 * into one object that has no logic of its own.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Roles.Common;

namespace FendeVan.Core.Models
{
    public class AgentClaims
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string AgentCode { get; set; }

        public string UserGroup { get; set; }

        public List<Agent> Delegates { get; set; }

        public List<RoleInformation> Roles { get; set; }

        public DesktopToken DesktopToken { get; set; }
    }
}
