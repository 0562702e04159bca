/*
 * Holds one insured's values for a coverage option: the amount, the underwriting class and rating
 * figures, and the insured's type.
 */
using System;
using FendeVan.Clients.Quanedor.Core.Workflows.Insureds.Common;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries
{
    public class InsuredCovOption
    {
        public String CovOptionUniqueIdentifier { get; set; }

        public CoverageProductCode ProductCode { get; set; }

        public Int32 InsuredId { get; set; }

        public Int32 CoverageId { get; set; }

        public Decimal? Amount { get; set; }

        /// <summary>
        /// The nested option set for this insured links back to CovOptionsInfo and lets options
        /// nest to any depth. It is null when unassigned.
        /// </summary>
        public CovOptionsInfo ChildsCovOptions { get; set; }

        public Int32? UWClass { get; set; }

        public Int32? PermTableRating { get; set; }

        public Boolean InsuredHasRating { get; set; }

        public decimal? TempFlatExtra { get; set; }

        public int? TempFlatExtraDuration { get; set; }

        public InsuredType? TypeAssure { get; set; }

    }
}
