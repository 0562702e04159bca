/*
 * Asset allocation splits coded 0 to 10; each step moves ten points from the first share to the
 * second, so NinetyTen is 1 and FiftyFifty is 5.
 */
namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Asset Allocation Types
    /// </summary>
    public enum FundClassAssetAllocationType
    {
        HundredZero = 0,

        NinetyTen = 1,

        EightyTwenty = 2,

        SeventyThirty = 3,

        SixtyForty = 4,

        FiftyFifty = 5,

        FortySixty = 6,

        ThirtySeventy = 7,

        TwentyEighty = 8,

        TenNinety = 9,

        ZeroHundred = 10
    }
}
