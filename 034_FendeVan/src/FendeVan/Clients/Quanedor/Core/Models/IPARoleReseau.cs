/*
 * Maps table IEBT1008_RoleReseau, which pairs one IPAReseau with one shared Role and a role code
 * of at most 25 characters; both links use non-nullable int keys, so both are required.
 */
using FendeVan.Core.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    [Table("IEBT1008_RoleReseau")]
    public class IPARoleReseau
    {
        [Column("IdRoleReseau")]
        [Key]
        public int IPA_RoleReseauId { get; set; }

        [Column("CodeRoleIXRARIX")]
        [MaxLength(25)]
        public string IPA_CodeRoleIXRARIX { get; set; }

        [Column("IdReseau")]
        public int IPA_ReseauId { get; set; }

        [Column("Reseau")]
        [ForeignKey("IPA_ReseauId")]
        public virtual IPAReseau IPAReseau { get; set; }

        [Column("IdRole")]
        public int RoleId { get; set; }

        [Column("Role")]
        [ForeignKey("RoleId")]
        public virtual Role Role { get; set; }
    }
}
