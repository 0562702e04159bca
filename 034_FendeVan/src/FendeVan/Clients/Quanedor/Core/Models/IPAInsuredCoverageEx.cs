/*
 * Extends InsuredCoverage with six extra columns, mapped by [Column] to names without the IPA_
 * prefix; the nullable ones keep an unset value distinct from zero.
 */
using FendeVan.Core.Models;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    public class IPAInsuredCoverageEx : InsuredCoverage
    {
        [Column("UWClass")]
        public int? IPA_UWClass { get; set; }

        [Column("TobaccoUse")]
        public bool IPA_TobaccoUse { get; set; }

        [Column("InsuredHasRating")]
        public bool IPA_InsuredHasRating { get; set; }

        [Column("PermTableRating")]
        public int? IPA_PermTableRating { get; set; }

        [Column("TempFlatExtra")]
        public decimal? IPA_TempFlatExtra { get; set; }

        [Column("TempFlatExtraDuration")]
        public int? IPA_TempFlatExtraDuration { get; set; }
    }
}
