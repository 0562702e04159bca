/*
 * Holds a nested enum of preset look-back periods plus Custom for statistics filtering, with fixed
 * values from 0 to 4.
 */
namespace FendeVan.Core.Models.Constants
{
    public class StatisticsConstants
    {
        #region Public Enums

        public enum StatisticsQuickFilter
        {
            PreviousMonth = 0,
            PreviousThreeMonths = 1,
            PreviousSixMonths = 2,
            PreviousTwelveMonths = 3,
            Custom = 4
        }
        #endregion
    }
}
