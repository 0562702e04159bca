/*
 * Illustration market types numbered from 0, so BasicIllustration is the default value.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum MarketType
    {
        BasicIllustration = 0,
        BuyTermAndInvestTheDifference = 1,
        KeyPerson = 2,
        MortgageProtection = 3
    }
}
