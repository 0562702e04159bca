/*
 * Maps table IEBT1005_DesignationProNom, holding one name per language code for an
 * IPADesignationPro, joined through the IdDesignationPro column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    [Table("IEBT1005_DesignationProNom")]
    public class IPADesignationProNom
    {
        [Column("IdDesignationProNom")]
        [Key]
        public int IPA_DesignationProNomId { get; set; }

        /// <summary>
        /// MaxLength(2) caps the language code at two characters; a longer value fails Entity
        /// Framework validation on save.
        /// </summary>
        [Column("CodeLangue")]
        [MaxLength(2)]
        public string IPA_CodeLangue  { get; set; }

        [Column("Nom")]
        [MaxLength(100)]
        public string IPA_Nom  { get; set; }

        [Column("IdDesignationPro")]
        public int IPA_DesignationProId { get; set; }

        [ForeignKey("IPA_DesignationProId")]
        public virtual IPADesignationPro IPA_DesignationPro { get; set; }
    }
}
