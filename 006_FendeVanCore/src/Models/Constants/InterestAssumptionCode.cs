namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// What level of assumed interest rate to use
    /// </summary>
    public enum InterestAssumptionCode
    {
        /// <summary>
        /// Current
        /// </summary>
        Current = 2,

        /// <summary>
        /// Values are ACORD codes, and 10 is not used.
        /// </summary>
        CustomBlended = 7,

        CustomSpecified = 4,
        Guaranteed = 1,
        Historical = 8,

        /// <summary>
        /// NAIC Disciplined Current Scale Interest Rate
        /// </summary>
        NaicDisciplinedCurrentScale = 9,

        NaicMidpoint = 6,

        NetSpecified = 5,

        Specified = 3,

        HighRate = 11,
        LowRate = 12,

        Other = int.MaxValue,
        Unknown = 0
    }
}
