/*
 * Entity for table IEBT1014_CoquilleConcept: like the comparison shell, but also holding a market,
 * a calculations-required flag and a description of up to 2000 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace VALVIVIO.IPA.Service.Core.Models.Models
{
    [Table("IEBT1014_CoquilleConcept")]
    public class IPACoquilleConcept
    {
        #region Properties
        [Key]
        [Column("IdCoquilleConcept")]
        public int IdCoquilleConcept { get; set; }

        [Column("CodeLangue")]
        [StringLength(2)]
        [Required]
        public string CodeLangue { get; set; }

        /// <summary>
        /// Limited to 100 characters but, unlike CodeLangue and Nom, not Required, so it may be
        /// null.
        /// </summary>
        [Column("Marche")]
        [StringLength(100)]
        public string Marche { get; set; }

        [Column("CalculsRequis")]
        public bool CalculsRequis { get; set; }

        [Column("Nom")]
        [StringLength(100)]
        [Required]
        public string Nom { get; set; }

        [Column("Description")]
        [MaxLength(2000)]
        public string Description { get; set; }

        [Column("Fichier")]
        public byte[] Fichier { get; set; }

        [Column("EstSupprime")]
        public bool EstSupprime { get; set; }

        [Column("Empreinte")]
        [StringLength(64)]
        public string Empreinte { get; set; }

        /// <summary>
        /// Required cannot fail on a non-nullable DateTime; a value never set is DateTime.MinValue.
        /// </summary>
        [Column("DateDerniereMAJ")]
        [Required]
        public DateTime DateDerniereMAJ { get; set; }

        /// <summary>
        /// Same first-dot split as the comparison shell: "x.y.pdf" gives ".y.pdf" and "x"; a
        /// dotless or null Nom throws on access.
        /// </summary>
        public string Extension { get { return Nom.Substring(Nom.IndexOf(".")); } }

        public string NomSansExtension { get { return Nom.Substring(0, Nom.IndexOf(".")); } }
        #endregion Properties
    }
}
