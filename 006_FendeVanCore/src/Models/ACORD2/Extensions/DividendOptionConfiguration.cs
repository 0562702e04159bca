using FendeVan.Core.Models.Common;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Dividend Option Configuration.
    /// </summary>
    public class DividendOptionConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DividendOptionConfiguration"/> class.
        /// </summary>
        public DividendOptionConfiguration()
        {
            // DividendType starts as an empty item so readers get a value rather than null.
            // MinIssueAmt and BeginningOfYearMaturityAge stay 0 until they are set.
            DividendType = new AttributeValueItem();
        }

        /// <summary>
        /// Gets or sets the Dividend Type.
        /// </summary>
        /// <value>Dividend Type.</value>
        public AttributeValueItem DividendType { get; set; }

        /// <summary>
        /// Gets or sets the DividendChangeToCashOption.
        /// </summary>
        /// <value>Dividend Change To Cash.</value>
        public ChangeCashOption DividendChangeToCash { get; set; }

        /// <summary>
        /// Gets or sets the Min Issue Amount.
        /// </summary>
        /// <value>Min Issue Amount.</value>
        public decimal MinIssueAmt { get; set; }

        /// <summary>
        /// Gets or sets the age of Maturity at beginning of year.
        /// </summary>
        /// <value>Age of Maturity at beginning of year.</value>
        public int BeginningOfYearMaturityAge { get; set; }
    }
}
