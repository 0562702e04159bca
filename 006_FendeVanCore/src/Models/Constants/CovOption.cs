namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// cov_option_ins array element to get CovOptionId
    /// </summary>
    public enum CovOption
    {
        /// <summary>
        /// Each value is an index into the cov_option_ins array, so it must stay zero-based and in
        /// array order.
        /// </summary>
        AccidentalDeath = 0,
        BusinessValueProtection = 1,
        ChildTerm = 2,
        GuaranteedInsurability = 3,
        OwnerWaiverDisability = 4,
        PartnerProtection = 5,
        RenewalProtection = 6,
        TotalDisabilityWaiver = 7
    }
}
