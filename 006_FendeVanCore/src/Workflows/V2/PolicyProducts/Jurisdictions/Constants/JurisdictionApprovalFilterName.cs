/*
 * Filter name constant for jurisdiction approval filters, looked up through
 * IPolicyProductFiltersHelper.
 */
namespace FendeVan.Core.Workflows.V2.PolicyProducts.Jurisdictions.Constants
{
    public static class JurisdictionApprovalFilterName
    {
        public const string Jurisdiction = "Jurisdiction";
    }
}
