using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using FendeVan.Core.Models;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Extends BusinessCard with a postal address, a province code, a professional designation, a
    /// financial centre and a network. Every link id is nullable, so a card can exist without any
    /// of them. The seven-character postal code limit fits a six-character code with one separating
    /// space.
    /// </summary>
    public class IPABusinessCardEx : BusinessCard
    {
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
        public int? IPA_CodeProvince { get; set; }

        /// <summary>
        /// Identifiant d'un modèle de designation pro associé à ce modèle
        /// </summary>
        [Column("IdDesignationPro")]
        public int? IPA_DesignationProId { get; set; }

        /// <summary>
        /// La designation pro associé
        /// </summary>
        public virtual IPADesignationPro IPA_DesignationPro { get; set; }

        /// <summary>
        /// Identifiant d'un Centre financier associé à ce modèle
        /// </summary>
        [Column("IdCentreFinancier")]
        public int? IPA_CentreFinancierId { get; set; }

        /// <summary>
        /// Le Centre Financier associé
        /// </summary>
        [Column("CentreFinancier")]
        [ForeignKey("IPA_CentreFinancierId")]
        public IPACentreFinancier IPACentreFinancier { get; set; }

        /// <summary>
        /// This is nullable, so the network link is optional for a card and Entity Framework maps
        /// the relationship as optional.
        /// </summary>
        [Column("IdReseau")]
        public int? IPA_ReseauId { get; set; }

        /// <summary>
        /// The ForeignKey string must match the IPA_ReseauId property name, so renaming that
        /// property means updating this attribute too. The navigation is not virtual, so it is
        /// never lazy-loaded and must be loaded explicitly or with Include.
        /// </summary>
        [Column("Reseau")]
        [ForeignKey("IPA_ReseauId")]
        public IPAReseau IPAReseau { get; set; }

    }
}
