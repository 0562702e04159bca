/*
 * Custom dividend scale reductions from current, coded 0 through 4.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum DividendScaleCustomRate
    {
        CurrentMinusZero = 0,

        CurrentMinusZeroPointFive = 1,

        CurrentMinusOne = 2,

        CurrentMinusOnePointFive = 3,

        CurrentMinusTwo = 4
    }
}
