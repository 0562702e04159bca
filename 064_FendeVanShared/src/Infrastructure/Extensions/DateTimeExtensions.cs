using System;

namespace FendeVan.Shared.Infrastructure.Extensions
{
    /// <summary>
    /// Date arithmetic the workflows share.
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Whole years from the earlier date to this one (an age on this date for a date of birth):
        /// a year counts once its anniversary is reached.
        /// </summary>
        public static int GetDifferenceInYears(this DateTime date, DateTime earlierDate)
        {
            var years = date.Year - earlierDate.Year;
            if (date < earlierDate.AddYears(years))
            {
                years--;
            }
            return years;
        }
    }
}
