/*
 * Stores one dividend option for the coverage named by CoverageId: its type, optional base and
 * enhanced amounts, a change-to-cash flag, and a nullable cash option and starting year.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models
{
    public class DividendOption
    {
        public int DividendOptionId { get; set; }
        public int CoverageId { get; set; }
        public DividendOptionType DividendOptionType { get; set; }
        public decimal? BaseAmount { get; set; }
        public decimal? EnhancedAmount { get; set; }
        public bool ChangeToCash { get; set; }
        public ChangeCashOption? ChangeToCashOption { get; set; }
        public int? BeginningOfYear { get; set; }

        public virtual Coverage Coverage { get; set; }
    }
}
