namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Interest rate types
    /// </summary>
    public enum InterestRateType
    {
        /// <summary>
        /// Primary
        /// </summary>
        Primary = 1,

        /// <summary>
        /// Aleternate
        /// </summary>
        Alternate = 2,

        /// <summary>
        /// Service Account
        /// </summary>
        ServiceAccount = 3,

        /// <summary>
        /// Marginal
        /// </summary>
        Marginal = 4,

        /// <summary>
        /// Dividend Scale
        /// </summary>
        DividendScale = 5,

        /// <summary>
        /// Cost of Inflation
        /// </summary>
        CostOfInflation = 6
    }
}
