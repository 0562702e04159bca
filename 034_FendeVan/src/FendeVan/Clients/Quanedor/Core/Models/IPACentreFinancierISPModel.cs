using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caractérise l'objet commercial d'un centre financier.
    /// </summary>
    [Table("IEBT1002_CentreFinancier")]
    public class IPACentreFinancier
    {
        /// <summary>
        /// L'identifiant du centre financier.
        /// </summary>
        [Column("IdCentreFinancier")]
        [Key]
        public int IPA_CentreFinancierId { get; set; }

        /// <summary>
        /// Le code du centre.
        /// </summary>
        [Column("CodeCentreFinancier")]
        [MaxLength(8)]
        public string IPA_CodeCentreFinancier { get; set; }

        /// <summary>
        /// Le code du site administratif.
        /// </summary>
        [Column("CodeSiteAdmin")]
        public int IPA_CodeSiteAdmin { get; set; }

        /// <summary>
        /// L'adresse civique (premiere ligne).
        /// </summary>
        [Column("AdresseLigne1")]
        [MaxLength(100)]
        public string IPA_AdresseLigne1 { get; set; }

        /// <summary>
        /// L'adresse civique (deuxième ligne).
        /// </summary>
        [Column("AdresseLigne2")]
        [MaxLength(100)]
        public string IPA_AdresseLigne2 { get; set; }

        /// <summary>
        /// La validation du code de ville.
        /// </summary>
        [Column("Ville")]
        [MaxLength(50)]
        public string IPA_Ville { get; set; }

        /// <summary>
        /// Le code postal.
        /// </summary>
        [Column("CodePostal")]
        [MaxLength(7)]
        public string IPA_CodePostal { get; set; }

        /// <summary>
        /// Le code de la province.
        /// </summary>
        [Column("CodeProvince")]
        public int IPA_CodeProvince { get; set; }

        /// <summary>
        /// Le numéro de téléphone du centre.
        /// </summary>
        [Column("Telephone")]
        [MaxLength(15)]
        public string IPA_Telephone { get; set; }

        /// <summary>
        /// Le numéro de telecopieur du centre.
        /// </summary>
        [Column("Telecopieur")]
        [MaxLength(15)]
        public string IPA_Telecopieur { get; set; }

        /// <summary>
        /// Le courriel du centre.
        /// </summary>
        [Column("Courriel")]
        [MaxLength(150)]
        public string IPA_Courriel { get; set; }

        /// <summary>
        /// L'identifiant de réseau auquel le centre financier est associé.
        /// </summary>
        [Column("IdReseau")]
        public int? IPA_ReseauId { get; set; }

        /// <summary>
        /// Le réseau auquel le centre financier est associé.
        /// </summary>
        [Column("Reseau")]
        [ForeignKey("IPA_ReseauId")]
        public virtual IPAReseau IPA_Reseau { get; set; }

        /// <summary>
        /// Indiquer si l'est le centre par défaut.
        /// </summary>
        [Column("EstDefaut")]
        public bool IPA_EstDefaut { get; set; }

        /// <summary>
        /// La liste des noms inclient le nom et la langue.
        /// </summary>
        [ForeignKey("IPA_CentreFinancierId")]
        public virtual List<IPACentreFinancierNom> IPACentreFinanciersNoms { get; set; }
    }

    /// <summary>
    /// Caractérise l'objet commercial d'un nom à un cnetre financier.
    /// </summary>
    [Table("IEBT1003_CentreFinancierNom")]
    public class IPACentreFinancierNom
    {
        /// <summary>
        /// L'identifiant du nom de centre financier.
        /// </summary>
        [Column("IdCentreFinancierNom")]
        [Key]
        public int IPA_CentreFinancierNomId { get; set; }

        /// <summary>
        /// Le code de langue du nom.
        /// </summary>
        [Column("CodeLangue")]
        [MaxLength(2)]
        public string IPA_CodeLangue { get; set; }

        /// <summary>
        /// Le nom du centre.
        /// </summary>
        [Column("Nom")]
        [MaxLength(50)]
        public string IPA_Nom { get; set; }

        /// <summary>
        /// L'identification du centre financier.
        /// </summary>
        [Column("IdCentreFinancier")]
        public int IPA_CentreFinancierId { get; set; }

        /// <summary>
        /// La référence au centre financier.
        /// </summary>
        [Column("IdCentreFinancier")]
        [ForeignKey("IPA_CentreFinancierId")]
        public virtual IPACentreFinancier IPACentreFinancier { get; set; }
    }
}
