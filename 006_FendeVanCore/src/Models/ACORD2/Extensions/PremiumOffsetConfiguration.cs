using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Premium Offset Configuration.
    /// </summary>
    public class PremiumOffsetConfiguration
    {
        /// <summary>
        /// Gets or sets the premium offset type.
        /// </summary>
        public TransactionSubType PremiumOffsetType { get; set; }

        /// <summary>
        /// Gets or sets the premium offset year.
        /// </summary>
        public int PremiumOffsetYear { get; set; }
    }
}
