using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caract炊rise le mod炊le commercial pour le versement ou le retrait dans le cadre
    /// de l'面pargne d'un UL ou UL+.
    /// </summary>
    [Table("IEBT2004_VersementRetrait")]
    public class IPAVersementRetrait
    {
        #region Properties

        /// <summary>
        /// L'identifiant du mod炊le.
        /// </summary>
        [Key]
        [Column("IdVersementRetrait")]
        public int IdVersementRetrait { get; set; }

        /// <summary>
        /// L'identifiant de l'面pargne associ炊e au versement ou retrait.
        /// </summary>
        [Column("IdEpargne")]
        public int IPA_EpargneId { get; set; }

        /// <summary>
        /// L'面pargne associ炊e.
        /// </summary>
        public virtual IPAEpargne IPA_Epargne { get; set; }

        /// <summary>
        /// Le type d'information（versement/retrait).
        /// </summary>
        [Column("TypeInfoDepot")]
        public TypeInfoDepot TypeInfoDepot { get; set; }

        /// <summary>
        /// Le dur炊e du versement ou du retrait.
        /// </summary>
        [Column("Duree")]
        public int Duree { get; set; }

        /// <summary>
        /// Le montant du versement ou du retrait.
        /// </summary>
        [Column("Montant")]
        public decimal Montant { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="IPAVersementRetrait"/>.
        /// Constructeur pas d炊faut.
        /// </summary>
        public IPAVersementRetrait() { }

        #endregion
    }
}
