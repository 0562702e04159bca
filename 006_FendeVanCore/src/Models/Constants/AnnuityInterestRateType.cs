/*
 * Annuity interest rate path codes, numbered 101 through 104 with no gaps.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum AnnuityInterestRateType
    {
        Current = 101,

        Increasing = 102,

        Decreasing = 103,

        Volatile = 104
    }
}
