/*
 * Flat view of a dividend option, built from the entity by the mapping helper and then adjusted.
 * ChangeToCash is nullable so it can be cleared when change to cash is not available. The amount
 * and range fields are the ones the enhanced-insurance helper fills in.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.DividendOptions.Common
{
    public class DividendOptionInformation
    {
        public int DividendOptionId { get; set; }
        public int CoverageId { get; set; }
        /// <summary>
        /// Set true when the coverage has any transaction of type PremiumAmount with subtype
        /// PremiumAmountSpecified.
        /// </summary>
        public bool SolveByPayment { get; set; }
        public DividendOptionType DividendOptionType { get; set; }
        public IEnumerable<DividendOptionType> ApplicableDividendOptionTypes { get; set; }

        public decimal? BaseAmount { get; set; }
        public decimal? EnhancedAmount { get; set; }
        public decimal? TotalAmount { get; set; }

        public decimal? MinEnhancedAmount { get; set; }
        public decimal? MaxEnhancedAmount { get; set; }

        public bool? ChangeToCash { get; set; }
        public ChangeCashOption? ChangeToCashOption { get; set; }

        public int? BeginningOfYear { get; set; }
    }
}
