namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Transaction Frequency codes (FreqMode).
    /// Possible values 1, 12, 4, 2, 0.
    /// Refer to DB table FREQ_MODE in schema Generic_Ref_Data.
    /// </summary>
    public enum CaseTransactionFrequency
    {
        /// <summary>
        /// Only Annually (1) and Monthly (4) are defined here.
        /// </summary>
        Annually = 1,

        Monthly = 4
    }
}
