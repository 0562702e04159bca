/*
 * Lists underwriting class codes; no member is zero, so default(UnderwritingClassType) names no
 * class.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum UnderwritingClassType
    {
        Standard = 1,

        Preferred = 2,

        UltraPreferred = 4,

        PreferredPlus = 19,
        RegularIndividualSmoker = 20,
        RegularIndividualNonSmoker = 21,
        Group = 22
    }
}
