/*
 * Maps table IEBT1004_DesignationPro: each row belongs to one IPAReseau through IPA_ReseauId and
 * owns its IPADesignationProNom rows, which point back through their own IPA_DesignationProId.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    [Table("IEBT1004_DesignationPro")]
    public class IPADesignationPro
    {
        [Column("IdDesignationPro")]
        [Key]
        public int IPA_DesignationProId { get; set; }

        [Column("EstDefaut")]
        public bool IPA_EstDefaut { get; set; }

        [Column("IdReseau")]
        public int IPA_ReseauId { get; set; }

        [Column("Reseau")]
        [ForeignKey("IPA_ReseauId")]
        public virtual IPAReseau IPA_Reseau { get; set; }

        /// <summary>
        /// The foreign key named here is the property on IPADesignationProNom, not this class's
        /// key, even though the two share a name.
        /// </summary>
        [ForeignKey("IPA_DesignationProId")]
        public virtual List<IPADesignationProNom> IPADesignationsProNoms { get; set; }
    }
}
