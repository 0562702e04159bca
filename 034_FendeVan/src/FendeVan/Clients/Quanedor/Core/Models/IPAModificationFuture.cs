using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caractérise le modèle commercial pour une modification future.
    /// </summary>
    [Table("IEBT2002_ModificationFuture")]
    public class IPAModificationFuture
    {
        #region Properties

        /// <summary>
        /// L'identifiant de la modification future IPA.
        /// </summary>
        [Key]
        [Column("IdModificationFuture")]
        public int IdModificationFuture { get; set; }

        /// <summary>
        /// L'ident. unique pour la protection de base IPA associée.
        /// </summary>
        [Column("CoverageId")]
        public int IPA_CoverageId { get; set; }

        /// <summary>
        /// La protection de base spécifique associée.
        /// </summary>
        [Column("Coverage")]
        [ForeignKey("IPA_CoverageId")]
        public virtual IPACoverageEx IPA_Coverage { get; set; }

        /// <summary>
        /// La durée de la modification future.
        /// </summary>
        [Column("Duree")]
        [Required]
        public int Duree { get; set; }

        /// <summary>
        /// Le montant de la modification future.
        /// </summary>
        [Column("Montant")]
        public decimal Montant { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="IPAModificationFuture"/>.
        /// Constructeur pas défaut.
        /// </summary>
        public IPAModificationFuture() { }

        #endregion
    }
}
