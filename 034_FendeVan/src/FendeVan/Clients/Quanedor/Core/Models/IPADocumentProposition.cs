/*
 * Stores one received proposition document per row in table IEBT2010_DocumentProposition: its file
 * name, its full content as bytes and its reception time, attached to a policy through PolicyId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    [Table("IEBT2010_DocumentProposition")]
    public class IPADocumentProposition
    {

        [Column("IdDocumentProposition")]
        public int IdDocumentProposition { get; set; }

        [Column("IdPolice")]
        public int PolicyId { get; set; }

        [Column("IPAPolicyEx")]
        public virtual IPAPolicyEx IPAPolicyEx { get; set; }

        /// <summary>
        /// VARCHAR makes the name column non-Unicode, and Required with MaxLength(255) rejects an
        /// empty or longer name on save.
        /// </summary>
        [Column("NomDocumentProposition", TypeName = "VARCHAR")]
        [Required]
        [MaxLength(255)]
        public string NomDocumentProposition { get; set; }

        [Column("ContenuDocumentProposition")]
        [Required]
        public byte[] ContenuDocumentProposition { get; set; }

        [Column("DateReceptionDocumentProposition")]
        public DateTime DateReceptionDocumentProposition { get; set; }


    }
}
