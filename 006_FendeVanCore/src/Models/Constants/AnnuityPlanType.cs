/*
 * Annuity plan type codes; the values are sparse, running from 1 to 300 with gaps.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum AnnuityPlanType
    {
        NonRegistered = 1,
        TraditionalIRA = 5,
        RothIRA = 6,
        SEP = 8,
        RRSPToRRIF = 10,
        RRIF = 11,

        Registered = 45,

        TFSA = 79,

        DefinedDeathBenefit = 300
    }
}
