/*
 * Resolves filter instances by string name for four areas: coverage products, cov option products,
 * underwriting class products and jurisdiction approvals. The names come from each area's
 * Constants class, and T fixes the entity type the returned filter receives.
 */
using FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Filters;
using FendeVan.Core.Workflows.V2.PolicyProducts.CovOptionProducts.Filters;
using FendeVan.Core.Workflows.V2.PolicyProducts.Jurisdictions.Filters;
using FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Filters;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Helpers
{
    public interface IPolicyProductFiltersHelper
    {
        ICoverageProductFilter<T> GetCoverageProductFilterByName<T>(string filterName);
        ICovOptionProductFilter<T> GetCovOptionProductFilterByName<T>(string filterName);
        IUnderwritingClassProductFilter<T> GetUnderwritingClassProductFilterByName<T>(string filterName);
        IJurisdictionApprovalFilter<T> GetJurisdictionApprovalFilterByName<T>(string filterName);
    }
}
