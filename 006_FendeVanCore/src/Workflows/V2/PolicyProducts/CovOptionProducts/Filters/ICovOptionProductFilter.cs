/*
 * Generic filter that takes a cov option product list and an entity of type T and returns a list.
 * T is contravariant, so a filter written for a base type also serves derived types.
 */
using FendeVan.Core.Models.ACORD2;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.CovOptionProducts.Filters
{
    public interface ICovOptionProductFilter<in T>
    {
        IList<CovOptionProduct> Filter(IList<CovOptionProduct> covOptionProducts, T entity);
    }
}
