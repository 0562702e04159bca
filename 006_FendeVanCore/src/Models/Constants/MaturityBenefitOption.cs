namespace FendeVan.Core.Models.Constants
{
    public enum MaturityBenefitOption
    {
        /// <summary>
        /// 4 years term certain
        /// </summary>
        FourYears = 1,

        /// <summary>
        /// 8 years term certain
        /// </summary>
        HeightYears = 2
    }
}
