namespace FendeVan.Core.Models.Constants
{
    public enum RiderTypeCode
    {
        /// <summary>
        /// Values are ACORD codes.
        /// </summary>
        CostOfLivingAdjustmentRider = 1,

        /// <summary>
        /// Defined UL product - Death Benefit
        /// </summary>
        DeathBenefit = 205,

        QualifiedLongevityAnnuityContract = 1000,

        //Other because the Insurance Service Provider did not specify one of the choices that are available in the standard
        Other = int.MaxValue
    }
}
