/*
 * Entity for table IEBT1013_FondsPortefeuille: a fund's allocation share within a portfolio code,
 * valid from an effective date and optionally until an expiration date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace VALVIVIO.IPA.Service.Core.Models.Models
{
    [Table("IEBT1013_FondsPortefeuille")]
    public class IPAFondsPortefeuille
    {
        [Key]
        [Column("IdFondsPortefeuille")]
        public int IdFondsPortefeuille { get; set; }

        [Column("IdFonds")]
        [Required]
        public int IdFonds { get; set; }

        [Column("CodePortefeuille")]
        [Required]
        public int CodePortefeuille { get; set; }

        [Column("Repartition")]
        [Required]
        public decimal Repartition { get; set; }

        [Column("DateEffective")]
        [Required]
        public DateTime DateEffective { get; set; }

        /// <summary>
        /// Nullable, unlike DateEffective, so a row can carry no end date; Required on the int,
        /// decimal and DateTime columns never fails since they cannot be null.
        /// </summary>
        [Column("DateExpiration")]
        public DateTime? DateExpiration { get; set; }

        [ForeignKey("IdFonds")]
        public virtual IPAFonds IPAFonds { get; set; }
    }
}
