namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// These are ACORD codes. Other is for a rule that cannot be mapped to the standard values.
    /// </summary>
    public enum TamraSubstandardRateRuleCode
    {
        /// <summary>
        /// Extra rating applied to guaranteed rates
        /// </summary>
        ApplyExtraRatingToGuaranteedRates = 1,

        /// <summary>
        /// Guaranteed rates: The greater of current rates and non rated guaranteed rates
        /// </summary>
        GreaterOfCurrentRatesPlusExtraRatingOrNonRatedGuaranteedRates = 2,

        /// <summary>
        /// Guaranteed and current: Guaranteed rates apply guaranteed extra rating to non rated guaranteed rates. Current rates: apply non rated guaranteed extra to guaranteed rates.
        /// </summary>
        GuaranteedRatesPlusExtraBasedOnCurrentRates = 3,

        /// <summary>
        /// No substandard
        /// </summary>
        NoSubstandard = 4,

        /// <summary>
        /// Specific rule specified that can not be mapped to standard values
        /// </summary>
        Other = int.MaxValue,

        /// <summary>
        /// Unknown because the Insurance Service Provider did not specify
        /// one of the choices that are available in the standard
        /// </summary>
        Unknown = 0
    }
}
