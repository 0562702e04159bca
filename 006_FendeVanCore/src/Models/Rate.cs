/*
 * One interest rate entry for a policy, with a type, optional subtype and mode, an optional value,
 * and optional year and age bounds. It can also point at an investment option with an allocation.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models;

namespace FendeVan.Core.Models
{
    public class Rate : BaseEntity
    {
        /// <summary>
        /// The key is named InterestRateId, not RateId, even though the class is Rate.
        /// </summary>
        public int InterestRateId { get; set; }
        public int PolicyId { get; set; }
        public InterestRateType InterestRateType { get; set; }
        public InterestRateSubType? InterestRateSubType { get; set; }
        public InterestRateMode? InterestRateMode { get; set; }
        public decimal? Value { get; set; }
        public int? FromYear { get; set; }
        public int? ToYear { get; set; }
        public int? FromAge { get; set; }
        public int? ToAge { get; set; }
        public int? InvestmentOptionId { get; set; }
        public int? Allocation { get; set; }

        public virtual Policy Policy { get; set; }
        public virtual InvestmentOption InvestmentOption { get; set; }
    }
}
