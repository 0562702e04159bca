/*
 * Generic filter from a coverage product list and an entity of type T to a list. T is
 * contravariant, so a base-type filter fits derived entities.
 */
using FendeVan.Core.Models.ACORD2;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Filters
{
    public interface ICoverageProductFilter<in T>
    {
        IList<CoverageProduct> Filter(IList<CoverageProduct> coverageProducts, T entity);
    }
}
