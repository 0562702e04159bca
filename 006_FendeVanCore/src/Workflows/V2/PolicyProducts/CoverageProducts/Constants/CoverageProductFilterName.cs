/*
 * String names for coverage product filters, used for lookup by name through
 * IPolicyProductFiltersHelper.
 */
namespace FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Constants
{
    public static class CoverageProductFilterName
    {
        public const string UniqueIdentifier = "UniqueIdentifier";
        public const string LivesType = "LivesType";
    }
}
