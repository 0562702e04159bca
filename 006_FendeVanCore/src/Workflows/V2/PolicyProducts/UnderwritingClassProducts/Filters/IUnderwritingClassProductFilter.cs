/*
 * Filter over underwriting class products that gives both a yes/no applicability check and a
 * Filter method returning a list for an entity of type T. Unlike the coverage filters, T is
 * invariant.
 */
using FendeVan.Core.Models.ACORD2;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Filters
{
    public interface IUnderwritingClassProductFilter<T>
    {
        bool IsApplicable(IList<UnderwritingClassProduct> underwritingClassProducts, T entity);
        IList<UnderwritingClassProduct> Filter(IList<UnderwritingClassProduct> underwritingClassProducts, T entity);
    }
}
