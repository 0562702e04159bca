namespace FendeVan.Core.Models.Constants
{
    public enum MortalityAssumptionCode
    {
        /// <summary>
        /// Contractual charges
        /// </summary>
        Current = 3,

        /// <summary>
        /// Custom Blended
        /// </summary>
        CustomBlended = 4,

        /// <summary>
        /// Guaranteed charges
        /// </summary>
        Guaranteed = 1,

        /// <summary>
        /// Midpoint between Current and Guaranteed charges
        /// </summary>
        MidPoint = 2,

        /// <summary>
        /// Other because the Insurance Service Provider did not specify
        /// one of the choices that are available in the standard
        /// </summary>
        Other = int.MaxValue,

        /// <summary>
        /// Unknown because the Insurance Service Provider did not specify
        /// one of the choices that are available in the standard
        /// </summary>
        Unknown = 0
    }
}
