/*
 * Filter name constants for cov option products; IPolicyProductFiltersHelper resolves filters from
 * such string names.
 */
namespace FendeVan.Core.Workflows.V2.PolicyProducts.CovOptionProducts.Constants
{
    public static class CovOptionProductFilterName
    {
        public const string UniqueIdentifier = "UniqueIdentifier";
    }
}
