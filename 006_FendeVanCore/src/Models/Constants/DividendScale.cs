namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Custom uses the rate from DividendScaleCustomRate.
    /// </summary>
    public enum DividendScale
    {
        /// <summary>
        /// Current
        /// </summary>
        Current = 0,

        /// <summary>
        /// Current-1%
        /// </summary>
        CurrentMinus1Percent = 1,

        /// <summary>
        /// Current-2%
        /// </summary>
        CurrentMinus2Percent = 2,

        /// <summary>
        /// User defined % value
        /// </summary>
        Custom = 3
    }
}
