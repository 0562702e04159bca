using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Roles.Common;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caractérise le modèle commercial pour un agent client.
    /// </summary>
    public class IPAAgentEx : Agent
    {
        /// <summary>
        /// Entity Framework needs a parameterless constructor to materialize entities. This one
        /// only runs the base Agent constructor. IPA_ReseauId below is a non-nullable int, so every
        /// agent row must reference a network. On the business card and the financial centre the
        /// same link is optional.
        /// </summary>
        public IPAAgentEx() : base()
        {
        }
        #region Properties

        /// <summary>
        /// L'agent assureur associé à l'agent.
        /// </summary>
        [Column("AgentAssureurs")]
        public List<IPAAgentAssureur> IPAAgentAssureurs { get; set; }

        /// <summary>
        /// L'identifiant du réseau de l'agent assureur.
        /// </summary>
        [Column("IdReseau")]
        public int IPA_ReseauId { get; set; }

        /// <summary>
        /// Le réseau de l'agent.
        /// </summary>
        [Column("Reseau")]
        [ForeignKey("IPA_ReseauId")]
        public IPAReseau IPAReseau { get; set; }

        /// <summary>
        /// Le nom de recherche de l'agent.
        /// </summary>
        [Column("NomRecherche")]
        [MaxLength(200)]
        public string IPANomRecherche { get; set; }

        /// <summary>
        /// Le prénom de recherche de l'agent.
        /// </summary>
        [Column("PrenomRecherche")]
        [MaxLength(200)]
        public string IPAPrenomRecherche { get; set; }
        #endregion
    }
}
