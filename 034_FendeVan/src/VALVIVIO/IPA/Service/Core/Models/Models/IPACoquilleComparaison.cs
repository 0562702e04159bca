/*
 * Entity for table IEBT1015_CoquilleComparaison: a stored file with its language code, name, byte
 * content, deletion flag, fingerprint and last-update date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace VALVIVIO.IPA.Service.Core.Models.Models
{
    [Table("IEBT1015_CoquilleComparaison")]
    public class IPACoquilleComparaison
    {
        #region Properties
        [Key]
        [Column("IdCoquilleComparaison")]
        public int IdCoquilleComparaison { get; set; }

        [Column("CodeLangue")]
        [StringLength(2)]
        [Required]
        public string CodeLangue { get; set; }

        [Column("Nom")]
        [StringLength(100)]
        [Required]
        public string Nom { get; set; }

        [Column("Fichier")]
        public byte[] Fichier { get; set; }

        [Column("EstSupprime")]
        public bool EstSupprime { get; set; }

        [Column("Empreinte")]
        [StringLength(64)]
        public string Empreinte { get; set; }

        /// <summary>
        /// Required never rejects a non-nullable DateTime, so an unset value is stored as
        /// DateTime.MinValue.
        /// </summary>
        [Column("DateDerniereMAJ")]
        [Required]
        public DateTime DateDerniereMAJ { get; set; }

        /// <summary>
        /// Extension and NomSansExtension split Nom at its first dot, so "a.b.docx" gives ".b.docx"
        /// and "a"; a Nom without a dot makes Substring throw ArgumentOutOfRangeException, and a
        /// null Nom throws NullReferenceException.
        /// </summary>
        public string Extension { get { return Nom.Substring(Nom.IndexOf(".")); } }

        public string NomSansExtension { get { return Nom.Substring(0, Nom.IndexOf(".")); } }
        #endregion Properties
    }
}
