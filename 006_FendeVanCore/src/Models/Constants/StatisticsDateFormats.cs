namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Statistics date formats
    /// </summary>
    public static class StatisticsDateFormats
    {
        /// <summary>
        /// Month year date time format
        /// </summary>
        public const string MonthYearDateTime = "MMM yyyy";

        /// <summary>
        /// Month year date picker format
        /// </summary>
        public const string MonthYearDatepicker = "M yyyy";
    }
}
