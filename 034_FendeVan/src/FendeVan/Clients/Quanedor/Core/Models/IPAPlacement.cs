using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caractérise le modèle commercial pour le placement d'une épargne d'un UL ou UL+.
    /// </summary>
    [Table("IEBT2005_Placement")]
    public class IPAPlacement
    {
        #region Properties

        /// <summary>
        /// L'identifiant du modèle.
        /// </summary>
        [Key]
        [Column("IdPlacement")]
        public int IdPlacement { get; set; }

        /// <summary>
        /// L'identifiant de la police associée au placement.
        /// </summary>
        [Column("IdPolice")]
        [Required]
        public int IdPolice { get; set; }

        /// <summary>
        /// L'identifiant du fond de placement.
        /// </summary>
        [Column("IdFonds")]
        [Required]
        public int IdFonds { get; set; }

        /// <summary>
        /// Le pourcentage de répartition pour le placement.
        /// </summary>
        [Column("Repartition")]
        [Required]
        public decimal Repartition { get; set; }

        /// <summary>
        /// L'ordre de placement pour le placement.
        /// </summary>
        [Column("Ordre")]
        [Required]
        public int Ordre { get; set; }

        /// <summary>
        /// La police IPA associée.
        /// </summary>
        [ForeignKey("IdPolice")]
        public virtual IPAPolicyEx IPAPolicyEx { get; set; }

        /// <summary>
        /// Le fond de placement associé.
        /// </summary>
        [ForeignKey("IdFonds")]
        public virtual global::VALVIVIO.IPA.Service.Core.Models.Models.IPAFonds IPAFonds { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="IPAPlacement"/>.
        /// Constructeur pas défaut.
        /// </summary>
        public IPAPlacement() { }

        #endregion
    }
}
