namespace FendeVan.Core.Models.Constants
{
    public enum PolicyProductType
    {
        /// <summary>
        /// LifeAndAnnuity is 3.
        /// </summary>
        LifeProduct = 1,
        AnnuityProduct = 2,

        /// <summary>
        /// PolicyProductType for annuity with life insurance product
        /// </summary>
        LifeAndAnnuityProduct = 3,
        DisabilityHealthProduct = 4,
        Individual = 5,
        Group = 6
    }
}
