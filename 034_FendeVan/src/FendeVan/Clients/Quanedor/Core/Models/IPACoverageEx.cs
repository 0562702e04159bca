/*
 * Extends the shared Coverage entity with extra columns, each mapped by [Column] to a name that
 * drops the IPA_ prefix where the property has one. Nullable types mark values that may be absent,
 * so null stays distinct from zero or false. The coverage also owns a list of
 * IPAModificationFuture rows, linked through their IPA_CoverageId property.
 */
using FendeVan.Core.Models;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    public class IPACoverageEx : Coverage
    {
        /// <summary>
        /// DefaultValue is component-model metadata and does not initialize the property; an unset
        /// bool is already false.
        /// </summary>
        [Column("OffrePreferentielle")]
        [DefaultValue("false")]
        public bool IPA_OffrePreferentielle { get; set; }

        [Column("DateTarification")]
        public DateTime? IPA_DateTarification { get; set; }

        [Column("EcheancePrime")]
        public int? IPA_EcheancePrime { get; set; }

        [Column("EstRMC")]
        public bool IPA_EstRMC { get; set; }

        [Column("PourcentageAjustementPrime")]
        public decimal? PourcentageAjustementPrime { get; set; }

        [Column("DureeAjustementPrime")]
        public int? DureeAjustementPrime { get; set; }

        [Column("PoucentageAjustementCommission")]
        public decimal? PoucentageAjustementCommission { get; set; }

        [Column("EstCotationSpeciale")]
        public bool EstCotationSpeciale { get; set; }

        [Column("EstTransformation")]
        public bool EstTransformation { get; set; }

        [Column("AgeEquivalent")]
        public int? AgeEquivalent { get; set; }

        /// <summary>
        /// MaxLength(1) limits the stored code to a single character, and the same limit applies to
        /// the three Periode columns below.
        /// </summary>
        [Column("SexeEquivalent")]
        [MaxLength(1)]
        public string SexeEquivalent { get; set; }

        [Column("StatutEquivalent")]
        public bool? StatutEquivalent { get; set; }

        /// <summary>
        /// A null value means no supplementary product code; the initializer makes that the
        /// starting value on a new instance.
        /// </summary>
        [Column("CodeProduitSupplementaire")]
        public CoverageProductCode? CodeProduitSupplementaire { get; set; } = null;

        [ForeignKey("IPA_CoverageId")]
        public virtual List<IPAModificationFuture> IPAModificationFutures { get; set; }

        [Column("PeriodeAttente")]
        [MaxLength(1)]
        public string PeriodeAttente { get; set; }

        [Column("PeriodeIndemnisation")]
        [MaxLength(1)]
        public string PeriodeIndemnisation { get; set; }

        [Column("PeriodeProlongation")]
        [MaxLength(1)]
        public string PeriodeProlongation { get; set; }
    }
}
