namespace FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Constants
{
    /// <summary>
    /// Characters the coverage product identifiers are built with.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Separates the parts of a coverage product identifier, e.g. "12_TL_20_2".
        /// </summary>
        public const char UNDERSCORE = '_';
    }
}
