/*
 * Maps table IEBT1006_Reseau, the parent of three one-to-many links: name rows through IdReseau on
 * IPAReseauNom, and IPADesignationPro and IPACentreFinancier rows through their IPA_ReseauId.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    [Table("IEBT1006_Reseau")]
    public class IPAReseau
    {
        [Column("IdReseau")]
        [Key]
        public int IPA_ReseauId { get; set; }

        [Column("CodeReseau")]
        public int IPA_CodeReseau { get; set; }

        /// <summary>
        /// The attribute names the foreign key on the child type, which differs from the name this
        /// class uses for its own key.
        /// </summary>
        [ForeignKey("IdReseau")]
        public virtual List<IPAReseauNom> IPAReseauNom { get; set; }

        [ForeignKey("IPA_ReseauId")]
        public virtual List<IPADesignationPro> IPADesignationsPros { get; set; }

        [ForeignKey("IPA_ReseauId")]
        public virtual List<IPACentreFinancier> IPACentresFinanciers { get; set; }
    }
}
