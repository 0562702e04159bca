using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caractérise le modèle commercial d'une industrie.
    /// </summary>
    [Table("IEBT1018_Industrie")]
    public class IEBT1018_Industrie
    {
        #region Properties

        /// <summary>
        /// L'ident. unique de l'industrie.
        /// </summary>
        [Key]
        [Column("IdIndustrie")]
        public int IdIndustrie { get; set; }

        /// <summary>
        /// Le code sectoriel de l'industrie.
        /// </summary>
        [Column("CodeIndustrie")]
        [MaxLength(5)]
        [Required]
        public string CodeIndustrie { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="IEBT1018_Industrie"/>.
        /// </summary>
        /// <remarks>Constructeur par défaut.</remarks>
        public IEBT1018_Industrie() { }

        #endregion
    }

    /// <summary>
    /// Caractérise le modèle commercial d'un nom pour une industrie.
    /// </summary>
    [Table("IEBT1019_IndustrieNom")]
    public class IEBT1019_IndustrieNom
    {
        #region Properties

        /// <summary>
        /// L'identifiant unique du nom.
        /// </summary>
        [Key]
        [Column("IdIndustrieNom")]
        public int IdIndustrieNom { get; set; }

        /// <summary>
        /// Les propriétés de l'industrie associée.
        /// </summary>
        [Column("IdIndustrie")]
        [ForeignKey("IdIndustrie")]
        public virtual IEBT1018_Industrie IEBT1018_Industrie { get; set; }

        /// <summary>
        /// L'identifiant de la relation vers l'industrie.
        /// </summary>
        [Column("IdIndustrie")]
        public int IdIndustrie { get; set; }

        /// <summary>
        /// Le code de langue dans lequel le nom est exprimé.
        /// </summary>
        [Column("CodeLangue")]
        [MaxLength(2)]
        [Required]
        public string CodeLangue { get; set; }

        /// <summary>
        /// Le nom associé.
        /// </summary>
        [Column("Nom")]
        [Required]
        public string Nom { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="IEBT1019_IndustrieNom"/>.
        /// </summary>
        /// <remarks>Constructeur par défaut.</remarks>
        public IEBT1019_IndustrieNom() { }

        #endregion
    }
}
