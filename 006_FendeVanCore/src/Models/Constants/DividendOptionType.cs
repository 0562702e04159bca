namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Values are ACORD codes in no order. Two values both mean reinvest.
    /// </summary>
    public enum DividendOptionType
    {
        /// <summary>
        /// Reinvest - it is applied to additional insurance values
        /// </summary>
        PaidUpAdditionalInsurance = 3,

        /// <summary>
        /// Reinvest - it is applied to additional insurance values
        /// </summary>
        EnhancedInsurance = 25,

        /// <summary>
        /// Use to Offset Premium - Use to reduce premium
        /// </summary>
        AnnualPremiumReduction = 7,

        /// <summary>
        /// Pay Interest - Pays the dividend in cash and stores it as a Term Certain deposit
        /// </summary>
        DividendsOnDeposit = 20,

        /// <summary>
        /// Cash Payment
        /// </summary>
        CashPayment = 2
    }
}
