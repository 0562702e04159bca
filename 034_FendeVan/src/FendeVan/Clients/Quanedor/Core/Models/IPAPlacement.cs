using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caract炊rise le mod炊le commercial pour le placement d'une 炊pargne d'un UL ou UL+.
    /// </summary>
    [Table("IEBT2005_Placement")]
    public class IPAPlacement
    {
        #region Properties

        /// <summary>
        /// L'identifiant du mod炊le.
        /// </summary>
        [Key]
        [Column("IdPlacement")]
        public int IdPlacement { get; set; }

        /// <summary>
        /// L'identifiant de la police associ炊e au placement.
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
        /// Le pourcentage de r炊partition pour le placement.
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
        /// La police IPA associ炊e.
        /// </summary>
        [ForeignKey("IdPolice")]
        public virtual IPAPolicyEx IPAPolicyEx { get; set; }

        /// <summary>
        /// Le fond de placement associ炊.
        /// </summary>
        [ForeignKey("IdFonds")]
        public virtual global::VALVIVIO.IPA.Service.Core.Models.Models.IPAFonds IPAFonds { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="IPAPlacement"/>.
        /// Constructeur pas d炊faut.
        /// </summary>
        public IPAPlacement() { }

        #endregion
    }
}
