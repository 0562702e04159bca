using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caractérise le modèle commercial d'une profession.
    /// </summary>
    [Table("IEBT1020_Profession")]
    public class Profession
    {
        #region Properties

        /// <summary>
        /// L'ident. unique de la profession.
        /// </summary>
        [Key]
        [Column("IdProfession")]
        public int IdProfession { get; set; }

        /// <summary>
        /// Le code sectoriel de la profession.
        /// </summary>
        [Column("CodeProfession")]
        [MaxLength(5)]
        [Required]
        public string CodeProfession { get; set; }

        /// <summary>
        /// Les propriétés de l'industrie associée.
        /// </summary>
        [Column("IdIndustrie")]
        [ForeignKey("IdIndustrie")]
        public virtual IEBT1018_Industrie IEBT1018_Industrie { get; set; }

        /// <summary>
        /// L'ident. unique de l'industrie.
        /// </summary>
        [Column("IdIndustrie")]
        public int IdIndustrie { get; set; }

        /// <summary>
        /// Valeur indiquant si la profession est relevable.
        /// </summary>
        [Column("EstRelevable")]
        public bool EstRelevable { get; set; }

		/// <summary>
		/// Le montant de rente corresond a la rente
		/// Le montant de rente dans tsp est le tableau utilise pour maj la rente.
		/// </summary>
		[Column("Rente")]
        public decimal? Rente { get; set; }

        /// <summary>
        /// Date d'entrée en vigueur.
        /// </summary>
        [Column("DateEffective")]
        public DateTime DateEffective { get; set; }

        /// <summary>
        /// Date d'expiration.
        /// </summary>
        [Column("DateExpiration")]
        public DateTime? DateExpiration { get; set; }

        /// <summary>
        /// Le numero de la regle d'indemnisation.
        /// </summary>
        [Column("RegleIndemnisation")]
        public int? RegleIndemnisation { get; set; }

        /// <summary>
        /// La classe d'une profession.
        /// </summary>
        [Column("ClasseProfession")]
        [MaxLength(2)]
        public string ClasseProfession { get; set; }

        /// <summary>
        /// La classe d'une profession pour le risque essentiel (Ouvrier).
        /// </summary>
        [Column("ClasseEssentiel")]
        [MaxLength(2)]
        public string ClasseEssentiel { get; set; }

        /// <summary>
        /// La liste de l'ass. sur laquelle s'applique la profession.
        /// </summary>
        [Column("ListeApplicable")]
        public int ListeApplicable { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="Profession"/>.
        /// </summary>
        /// <remarks>Constructeur par défaut.</remarks>
        public Profession() { }

        #endregion
    }

    /// <summary>
    /// Caractérise le modèle commercial d'un nom pour une profession.
    /// </summary>
    [Table("IEBT1021_ProfessionNom")]
    public class IEBT1021_ProfessionNom
    {
        #region Properties

        /// <summary>
        /// L'identifiant unique du nom.
        /// </summary>
        [Key]
        [Column("IdProfessionNom")]
        public int IdProfessionNom { get; set; }

        /// <summary>
        /// Les propriétés de la profession associée.
        /// </summary>
        [Column("IdProfession")]
        [ForeignKey("IdProfession")]
        public virtual Profession IEBT1020_Profession { get; set; }

        /// <summary>
        /// L'identifiant de la relation vers la profession.
        /// </summary>
        [Column("IdProfession")]
        public int IdProfession { get; set; }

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

        /// <summary>
        /// Les mots clés associées au nom.
        /// </summary>
        [Column("MotsCles")]
        public string MotsCles { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="IEBT1021_ProfessionNom"/>.
        /// </summary>
        /// <remarks>Constructeur par défaut.</remarks>
        public IEBT1021_ProfessionNom() { }

        #endregion
    }
}
