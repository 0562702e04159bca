using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caractérise le modèle commercial pour une projection personnalisée d'une police.
    /// </summary>
    [Table("IEBT2007_ProjectionPerso")]
    public class IPAProjectionPerso
    {
        #region Properties

        /// <summary>
        /// L'identifiant de la projection personnalisée d'une police.
        /// </summary>
        [Key]
        [Column("IdProjectionPerso")]
        public int IdProjectionPerso { get; set; }

        /// <summary>
        /// L'identifiant de la police.
        /// </summary>
        public int PoliceId { get; set; }

        /// <summary>
        /// La police associée.
        /// </summary>
        [ForeignKey("PoliceId")]
        public virtual IPAPolicyEx IPA_Police { get; set; }

        /// <summary>
        /// L'identifiant de la colonne de projection.
        /// </summary>
        public int IdColonneProjection { get; set; }

        /// <summary>
        /// La colonne associée.
        /// </summary>
        [ForeignKey("IdColonneProjection")]
        public virtual IPAColonneProjection IPA_ColonneProjection { get; set; }

        /// <summary>
        /// L'ordre d'affichage de la colonne.
        /// </summary>
        [Column("Ordre")]
        public int Ordre { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="IPAProjectionPerso"/>.
        /// Constructeur pas défaut.
        /// </summary>
        public IPAProjectionPerso() { }

        #endregion
    }
}
