namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Sales statistics filter fields
    /// </summary>
    public static class FilterFields
    {
        /// <summary>
        /// From date
        /// </summary>
        public const string DateFrom = "DateFrom";

        /// <summary>
        /// To date
        /// </summary>
        public const string DateTo = "DateTo";
    }
}
