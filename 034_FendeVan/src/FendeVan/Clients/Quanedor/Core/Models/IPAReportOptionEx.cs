/*
 * Extends ReportOption with IPA_Groupe, IPA_TypeGroupe, IPA_Rapport, RegleAffichage and
 * EnregistreeDansPreferenceUtilisateur columns; the nullable ones keep an unset value distinct
 * from zero or false, and both strings are capped at 50 characters.
 */
using FendeVan.Core.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    public class IPAReportOptionEx : ReportOption
    {
        [Column("Groupe")]
        [MaxLength(50)]
        public string IPA_Groupe { get; set; }

        [Column("TypeGroupe")]
        public int? IPA_TypeGroupe { get; set; }

        [Column("Rapport")]
        [MaxLength(50)]
        public string IPA_Rapport { get; set; }

        [Column("RegleAffichage")]
        public int? RegleAffichage { get; set; }

        [Column("EnregistreeDansPreferenceUtilisateur")]
        public bool? EnregistreeDansPreferenceUtilisateur { get; set; }
    }
}
