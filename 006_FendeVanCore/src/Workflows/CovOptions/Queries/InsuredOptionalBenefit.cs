/*
 * Per-insured record of one optional benefit: the benefit and coverage it belongs to, the insured,
 * an optional amount and rating, the chosen option with its list of choices, and a duration with
 * its unit.
 */
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.CovOptions.Queries
{
    public class InsuredOptionalBenefit
    {
        public string OptionalBenefitUniqueIdentifier { get; set; }
        public CoverageProductCode ProductCode { get; set; }
        public int InsuredId { get; set; }
        public int CoverageId { get; set; }
        public decimal? Amount { get; set; }
        public int? Rating { get; set; }
        public string Option { get; set; }
        public List<string> Options { get; set; }
        public int? Duration { get; set; }
        public DurationUnitType? DurationUnitType { get; set; }

        /// <summary>
        /// Options starts as an empty list, so callers can add to it without a null check. Option
        /// itself stays null until set.
        /// </summary>
        public InsuredOptionalBenefit()
        {
            Options = new List<string>();
        }
    }
}
