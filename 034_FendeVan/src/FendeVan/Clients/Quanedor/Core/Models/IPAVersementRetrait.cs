using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caractérise le modèle commercial pour le versement ou le retrait dans le cadre
    /// de l'épargne d'un UL ou UL+.
    /// </summary>
    [Table("IEBT2004_VersementRetrait")]
    public class IPAVersementRetrait
    {
        #region Properties

        /// <summary>
        /// L'identifiant du modèle.
        /// </summary>
        [Key]
        [Column("IdVersementRetrait")]
        public int IdVersementRetrait { get; set; }

        /// <summary>
        /// L'identifiant de l'épargne associée au versement ou retrait.
        /// </summary>
        [Column("IdEpargne")]
        public int IPA_EpargneId { get; set; }

        /// <summary>
        /// L'épargne associée.
        /// </summary>
        public virtual IPAEpargne IPA_Epargne { get; set; }

        /// <summary>
        /// Le type d'information (versement/retrait).
        /// </summary>
        [Column("TypeInfoDepot")]
        public TypeInfoDepot TypeInfoDepot { get; set; }

        /// <summary>
        /// Le durée du versement ou du retrait.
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
        /// Constructeur pas défaut.
        /// </summary>
        public IPAVersementRetrait() { }

        #endregion
    }
}
