namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Sales statistics details options
    /// </summary>
    public static class SalesStatisticsDetailsOption
    {
        /// <summary>
        /// All trends
        /// </summary>
        public const string AllTrends = "AllTrends";

        /// <summary>
        /// Illustrations trends
        /// </summary>
        public const string Illustrations = "Illustrations";

        /// <summary>
        /// E-Apps trends
        /// </summary>
        public const string EApps = "EApps";
    }
}
