/*
 * Narrows a list of coverage products to those whose CoverageProductIdentifier() value exactly
 * equals a given string. A blank filter leaves the list untouched. The Bind attribute registers it
 * under the key "UniqueIdentifier".
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using log4net;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Filters
{
    [Bind("UniqueIdentifier")]
    public class CoverageProductUniqueIdentifierFilter : ICoverageProductFilter<string>
    {
        public IList<CoverageProduct> Filter(IList<CoverageProduct> coverageProducts, string coverageUniqueIdentifier
        )
        {
            // No discrimination if no filter is applied
            if (string.IsNullOrWhiteSpace(coverageUniqueIdentifier))
                return coverageProducts;

            // String == is ordinal and case-sensitive, so "ABC" does not match "abc". ToList
            // builds a new list, which is empty when nothing matches.
            var updatedCoverageProducts = coverageProducts.Where(cp => cp.CoverageProductIdentifier() == coverageUniqueIdentifier).ToList();
            return updatedCoverageProducts;
        }

        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
