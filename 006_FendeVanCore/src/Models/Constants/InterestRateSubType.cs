/*
 * Interest rate subtype: a specified rate or the portfolio rate.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum InterestRateSubType
    {
        Specified = 1,
        Portfolio = 2
    }
}
