namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Transaction Mode codes (TxnModeCode).
    /// Possible values 1, 2.
    /// Refer to DB table TXN_MODE in schema Generic_Ref_Data.
    /// </summary>
    public enum CaseTransactionMode
    {
        /// <summary>
        /// Codes mirror TXN_MODE, so keep the numbers.
        /// </summary>
        Percentage = 1,

        DollarAmount = 2,
    }
}
