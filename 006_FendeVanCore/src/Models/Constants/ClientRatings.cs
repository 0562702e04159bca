namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Each value is the rating as a percent: 100 means standard and 150 means 1.5 times standard.
    /// Uninsurable is 10000 so it is never read as a real rate.
    /// </summary>
    public enum ClientRatings
    {
        /// <summary>
        /// Standart rate (100%)
        /// </summary>
        OneHundredPercent = 100,

        /// <summary>
        /// 125%
        /// </summary>
        OneHundredTwentyFivePercent = 125,

        /// <summary>
        /// 150%
        /// </summary>
        OneHundredFiftyPercent = 150,

        /// <summary>
        /// 175%
        /// </summary>
        OneHundredSeventyFivePercent = 175,

        /// <summary>
        /// 200%
        /// </summary>
        TwoHundredPercent = 200,

        /// <summary>
        /// 225%
        /// </summary>
        TwoHundredTwentyFivePercent = 225,

        /// <summary>
        /// 250%
        /// </summary>
        TwoHundredFiftyPercent = 250,

        /// <summary>
        /// 275%
        /// </summary>
        TwoHundredSeventyFivePercent = 275,

        /// <summary>
        /// 300%
        /// </summary>
        ThreeHundredPercent = 300,

        /// <summary>
        /// 325%
        /// </summary>
        ThreeHundredTwentyFivePercent = 325,

        /// <summary>
        /// 350%
        /// </summary>
        ThreeHundredFiftyPercent = 350,

        /// <summary>
        /// 375%
        /// </summary>
        ThreeHundredSeventyFivePercent = 375,

        /// <summary>
        /// 400%
        /// </summary>
        FourHundredPercent = 400,

        /// <summary>
        /// 425%
        /// </summary>
        FourHundredTwentyFivePercent = 425,

        /// <summary>
        /// 450%
        /// </summary>
        FourHundredFiftyPercent = 450,

        /// <summary>
        /// 475%
        /// </summary>
        FourHundredSeventyFivePercent = 475,

        /// <summary>
        /// 500%
        /// </summary>
        FiveHundredPercent = 500,

        /// <summary>
        /// Uninsurable
        /// </summary>
        Uninsurable = 10000
    }
}
