/*
 * Entity for table IEBT1012_FondsNom holding a fund name for one language code, linked to its fund
 * row through IdFonds.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace VALVIVIO.IPA.Service.Core.Models.Models
{
    [Table("IEBT1012_FondsNom")]
    public class IPAFondsNom
    {
        [Key]
        [Column("IdFondsNom")]
        public int IdFondsNom { get; set; }

        [Column("IdFonds")]
        [Required]
        public int IdFonds { get; set; }

        [Column("CodeLangue")]
        [StringLength(2)]
        [Required]
        public string CodeLangue { get; set; }

        [Column("Nom")]
        [StringLength(100)]
        [Required]
        public string Nom { get; set; }

        /// <summary>
        /// Navigation to the IPAFonds row whose key equals IdFonds; being virtual lets Entity
        /// Framework substitute a lazy-loading proxy.
        /// </summary>
        [ForeignKey("IdFonds")]
        public virtual IPAFonds IPAFonds { get; set; }
    }
}
