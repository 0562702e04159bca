using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using FendeVan.Core.Models;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caractérise l'objet commercial d'un agent assureur.
    /// </summary>
    [Table("IEBT1001_AgentAssureur")]
    public class IPAAgentAssureur
    {
        #region Properties

        /// <summary>
        /// L'identifiant de l'agent assureur.
        /// </summary>
        [Column("IdAgentAssureur")]
        [Key]
        public int IPA_AgentAssureurId { get; set; }

        /// <summary>
        /// Le nom de l'agent assureur.
        /// </summary>
        [Column("Nom")]
        [MaxLength(100)]
        public string IPA_Nom { get; set; }

        /// <summary>
        /// L'identifiant de l'agent associé.
        /// </summary>
        [Column("IdAgent")]
        public int AgentId { get; set; }

        /// <summary>
        /// L'agent associé.
        /// </summary>
        [Column("IdAgent")]
        [ForeignKey("AgentId")]
        public virtual Agent Agent { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="IPAAgentAssureur"/>.
        /// Constructeur pas défaut.
        /// </summary>
        public IPAAgentAssureur() { }

        #endregion
    }
}
