using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caractérise l'objet commercial d'une colonne de projection personnalisée
    /// </summary>
    [Table("IEBT1017_ColonneProjection")]
    public class IPAColonneProjection
    {
        #region Properties

        /// <summary>
        /// L'identifiant unique de la colonne de projection.
        /// </summary>
        [Key]
        [Column("IdColonneProjection")]
        public int IdColonneProjection { get; set; }

        /// <summary>
        /// Le code de la plateforme (type) de la colonne de projection.
        /// </summary>
        [Column("CodePlateforme")]
        public int CodePlateforme { get; set; }

        /// <summary>
        /// Le nom de la colonne de projection.
        /// </summary>
        [Column("Nom")]
        [MaxLength(100)]
        public string Nom { get; set; }

        /// <summary>
        /// L'ordre d'affichage de la colonne.
        /// </summary>
        [Column("Ordre")]
        public int Ordre { get; set; }

        /// <summary>
        /// Le format d'affichage de la colonne.
        /// </summary>
        [Column("Format")]
        public int Format { get; set; }

        /// <summary>
        /// Valeur indiquant si la colonne est divisible par chaque « scénario ».
        /// </summary>
        [Column("AvecScenario")]
        public bool AvecScenario { get; set; }

        /// <summary>
        /// Le code de la règle d'affichage de la colonne.
        /// </summary>
        [Column("RegleAffichage")]
        public int? RegleAffichage { get; set; }

        /// <summary>
        /// Le code de la règle de commentaire de la colonne.
        /// </summary>
        [Column("RegleNote")]
        public int? RegleNote { get; set; }

        /// <summary>
        /// La largeur de la colonne dans le rapport de projection.
        /// </summary>
        [Column("LargeurColonneRapport")]
        public decimal? LargeurColonneRapport { get; set; }

        /// <summary>
        /// Le code de la règle de rapport de la colonne.
        /// </summary>
        [Column("RegleRapport")]
        public int? RegleRapport { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="IPAColonneProjection"/>.
        /// Constructeur pas défaut.
        /// </summary>
        public IPAColonneProjection() { }

        #endregion
    }
}
