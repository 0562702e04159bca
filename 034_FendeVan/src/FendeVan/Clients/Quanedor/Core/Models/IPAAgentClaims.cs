using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Roles.Common;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caractérise le modèle commercial pour l'agentClaim client.
    /// </summary>
    public class IPAAgentClaims
    {
        #region Properties

        /// <summary>
        /// Le code de l'agent.
        /// </summary>
        public string AgentCode { get; set; }

        /// <summary>
        /// Les codes de délégués de l'agent.
        /// </summary>
        public List<Agent> Delegates { get; set; }

        /// <summary>
        /// Le jeton de service.
        /// </summary>
        public DesktopToken DesktopToken { get; set; }

        /// <summary>
        /// Le prénom de l'agent.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Le nom de l'agent.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// La liste des rôles.
        /// </summary>
        public List<RoleInformation> Roles { get; set; }

        /// <summary>
        /// Le groupe d'utilisateur connecté par défaut:
        /// A=AGENT
        /// F=FRANCHISE
        /// N=SUPPORT PARTENAIRE INFORMATISE
        /// </summary>
        public string UserGroup { get; set; }

        /// <summary>
        /// Code réseau
        /// </summary>
        public int CodeReseau { get; set; }
        #endregion
    }
}
