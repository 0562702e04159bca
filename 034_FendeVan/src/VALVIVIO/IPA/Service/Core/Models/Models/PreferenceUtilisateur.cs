/*
 * Entity for table IEBT1009_PreferenceUtilisateur storing one agent's value for one report option,
 * with both links exposed as foreign key columns and navigations.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using FendeVan.Core.Models;

namespace VALVIVIO.IPA.Service.Core.Models.Models
{
    [Table("IEBT1009_PreferenceUtilisateur")]
    public class PreferenceUtilisateur
    {
        [Key]
        [Column("IdPreferenceUtilisateur")]
        public int IdPreferenceUtilisateur { get; set; }

        [Column("IdOptionRapport")]
        public int IdOptionRapport { get; set; }

        /// <summary>
        /// Despite its name, IPAReportOptionId is the ReportOption navigation keyed by
        /// IdOptionRapport, not an id.
        /// </summary>
        [ForeignKey("IdOptionRapport")]
        public virtual ReportOption IPAReportOptionId { get; set; }

        [Column("IdAgent")]
        public int IdAgent { get; set; }

        [ForeignKey("IdAgent")]
        public virtual Agent Agent { get; set; }

        [Column("Valeur")]
        public string Valeur { get; set; }
    }
}
