/*
 * Entity for table IEBT1010_VersionProduitActive, recording a plan code, a version number and a
 * start date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace VALVIVIO.IPA.Service.Core.Models.Models
{
    [Table("IEBT1010_VersionProduitActive")]
    public class IPAVersionProduitActive
    {
        [Key]
        [Column("IdVersionProduitActive")]
        public int IdVersionProduitActive { get; set; }

        /// <summary>
        /// Capped at five characters but not Required, so it may be null.
        /// </summary>
        [Column("CodePlan")]
        [MaxLength(5)]
        public string CodePlan { get; set; }

        [Column("NoVersion")]
        public int NoVersion { get; set; }

        [Column("DateDebut")]
        public DateTime DateDebut { get; set; }
    }
}
