/*
 * Answers yes or no for whether a jurisdiction approval list applies to an entity of type T,
 * without narrowing the list. Here T is invariant.
 */
using FendeVan.Core.Models.ACORD2;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Jurisdictions.Filters
{
    public interface IJurisdictionApprovalFilter<T>
    {
        bool IsApplicable(IList<JurisdictionApproval> jurisdictionApprovalList, T entity);
    }
}
