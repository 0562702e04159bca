namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// TransactionFrequency Enum for All products. Cannot use Payment Mode for Annuity.
    /// </summary>
    public enum TransactionFrequency
    {
        /// <summary>
        /// These match the first four PaymentMode values.
        /// </summary>
        Annually = 1,
        SemiAnnual = 2,
        Quarterly = 3,
        Monthly = 4
    }
}
