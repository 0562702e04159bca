/*
 * Works out the smallest and largest issue amounts allowed for a coverage. It takes the base
 * coverage products from the product manager and keeps the ones matching the coverage's product
 * identifier. It then flattens their underwriting-class product lists and reduces them to one
 * record holding the CoverageId, min and max.
 */
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Coverages.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    [Bind]
    public class CoverageAmountRangeHelper : ICoverageAmountRangeHelper
    {
        private readonly ICoverageProductManager _coverageProductManager;

        public CoverageAmountRangeHelper(ICoverageProductManager coverageProductManager)
        {
            _coverageProductManager = coverageProductManager;
        }

        public CoverageAmountRangeInformation GetCoverageRange(Coverage coverage)
        {
            var coverageProducts = 
                _coverageProductManager.AllAvailableCoverageProducts(CoverageProductCode.Base, null, null)
                    .AsQueryable()
                    .FilterByCoverageUniqueIdentifier(coverage.CoverageProductIdentifier())
                    .SelectMany(cp => cp.UnderwritingClassProductList);

            // Min and max run over every underwriting class of all matching products, so classes
            // with MinIssueAmt 10000 and 25000 and MaxIssueAmt 500000 and 1000000 give a range of
            // 10000 to 1000000; with no classes the nullable result falls back to 0.
            return new CoverageAmountRangeInformation
            {
                CoverageId = coverage.CoverageId,
                MinAmount = coverageProducts?.Min(ucp => ucp.MinIssueAmt).GetValueOrDefault(),
                MaxAmount = coverageProducts?.Max(ucp => ucp.MaxIssueAmt).GetValueOrDefault()
            };
        }
    }
}
