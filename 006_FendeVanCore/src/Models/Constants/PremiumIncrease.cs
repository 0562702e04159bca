/*
 * Zero is coded 1, not 0, so default(PremiumIncrease) matches no member.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum PremiumIncrease
    {
        Zero = 1,
        Five = 2,
        Ten = 3
    }
}
