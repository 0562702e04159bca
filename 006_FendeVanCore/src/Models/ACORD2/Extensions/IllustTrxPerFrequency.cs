namespace FendeVan.Core.Models.ACORD2.Extensions
{
    using FendeVan.Core.Models.Common;

    /// <summary>
    /// Represents class <see cref="IllustTrxPerFrequency"/> to store the per-frequency limits of an <see cref="IllustrationTxn"/>.
    /// </summary>
    public class IllustTrxPerFrequency
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IllustTrxPerFrequency"/> class.
        /// </summary>
        public IllustTrxPerFrequency()
        {
            // The mode starts as an empty item rather than null. The minimum and maximum amounts
            // are whole numbers that default to 0, so an unset limit reads as 0.
            IllusTxnMode = new AttributeValueItem();
        }

        /// <summary>
        /// Illustration Method of Transaction Mode
        /// </summary>
        public AttributeValueItem IllusTxnMode { get; set; }

        /// <summary>
        /// Gets or sets Maximum Amount of Illustration Transaction.
        /// </summary>
        /// <value>
        /// Maximum Amount of Illustration Transaction.
        /// </value>
        public int IllusTxnMaxAmt { get; set; }

        /// <summary>
        /// Gets or sets Minimum Amount of Illustration Transaction.
        /// </summary>
        /// <value>
        /// Minimum Amount of Illustration Transaction.
        /// </value>
        public int IllusTxnMinAmt { get; set; }
    }
}
