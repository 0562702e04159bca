/*
 * Entity for table IEBT1016_FichierConcept: a named file with its content and date added, where
 * every column, including the byte content, is Required.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace VALVIVIO.IPA.Service.Core.Models.Models
{
    [Table("IEBT1016_FichierConcept")]
    public class IPAFichierConcept
    {
        #region Properties
        [Key]
        [Column("IdFichierConcept")]
        public int IdFichierConcept { get; set; }

        [Column("Nom")]
        [StringLength(100)]
        [Required]
        public string Nom { get; set; }

        [Column("Fichier")]
        [Required]
        public byte[] Fichier { get; set; }

        /// <summary>
        /// Required cannot reject this non-nullable DateTime, so an unset value arrives as
        /// DateTime.MinValue.
        /// </summary>
        [Column("DateAjout")]
        [Required]
        public DateTime DateAjout { get; set; }
        #endregion Properties
    }
}
