/*
 * Flat view of one rate row for editing. It holds the stored rate fields plus UI-only fields that
 * callers fill in after mapping.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Rates.Common
{
    public class RateInformation
    {
        /// <summary>
        /// Basic properties
        /// </summary>
        public int InterestRateId { get; set; }  //this is used when updating the value
        public int PolicyId { get; set; }
        public InterestRateType InterestRateType { get; set; }
        public InterestRateSubType? InterestRateSubType { get; set; }
        public InterestRateMode? InterestRateMode { get; set; }
        /// <summary>
        /// Nullable like the range fields, so a partially filled row can still be represented.
        /// </summary>
        public decimal? Rate { get; set; }
        public int? FromYear { get; set; }
        public int? ToYear { get; set; }
        public int? FromAge { get; set; }
        public int? ToAge { get; set; }
        public int? InvestmentOptionId { get; set; }
        public int? Allocation { get; set; }

        /// <summary>
        /// Additional Properties for UI
        /// </summary>
        public bool IsRemovable { get; set; }
        public List<InvestmentOption> InvestmentOptions { get; set; }
        public decimal? MinRate { get; set; }
        public decimal? MaxRate { get; set; }
    }
}
