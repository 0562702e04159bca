namespace FendeVan.Core.Models.Constants
{
    public enum InterestRateMode
    {
        /// <summary>
        ///  Age-dependent
        /// </summary>
        Age = 1,

        /// <summary>
        /// Current-year-dependent
        /// </summary>
        Year = 2
    }
}
