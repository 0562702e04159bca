using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Roles.Common;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caract炊rise le mod炊le commercial pour l'agentClaim client.
    /// </summary>
    public class IPAAgentClaims
    {
        #region Properties

        /// <summary>
        /// Le code de l'agent.
        /// </summary>
        public string AgentCode { get; set; }

        /// <summary>
        /// Les codes de d炊l炊gu炊s de l'agent.
        /// </summary>
        public List<Agent> Delegates { get; set; }

        /// <summary>
        /// Le jeton de service.
        /// </summary>
        public DesktopToken DesktopToken { get; set; }

        /// <summary>
        /// Le pr炊nom de l'agent.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Le nom de l'agent.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// La liste des r么les.
        /// </summary>
        public List<RoleInformation> Roles { get; set; }

        /// <summary>
        /// Le groupe d'utilisateur connect鑢發ar d四:
        /// A=AGENT
        /// F=FRANCHISE
        /// N=SUPPORT PARTENAIRE INFORMATISE
        /// </summary>
        public string UserGroup { get; set; }

        /// <summary>
        /// Code r鑢eau
        /// </summary>
        public int CodeReseau { get; set; }
        #endregion
    }
}
