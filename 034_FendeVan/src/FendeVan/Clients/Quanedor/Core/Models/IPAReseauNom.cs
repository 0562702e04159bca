/*
 * Maps table IEBT1007_ReseauNom, holding one name per two-letter language code for an IPAReseau,
 * joined through IdReseau.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    [Table("IEBT1007_ReseauNom")]
    public class IPAReseauNom
    {
        [Column("IdReseauNom")]
        [Key]
        public int IPA_ReseauNomId { get; set; }

        [Column("CodeLangue")]
        [MaxLength(2)]
        public string IPA_CodeLangue { get; set; }

        [Column("Nom")]
        [MaxLength(100)]
        public string IPA_Nom { get; set; }

        [Column("IdReseau")]
        public int IdReseau { get; set; }

        /// <summary>
        /// Not virtual, so Entity Framework proxies cannot lazy-load it; load it with Include or
        /// set it explicitly.
        /// </summary>
        public IPAReseau IPA_Reseau { get; set; }
    }
}
