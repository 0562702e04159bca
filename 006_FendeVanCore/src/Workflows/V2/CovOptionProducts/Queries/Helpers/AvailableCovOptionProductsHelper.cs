/*
 * Looks up the coverage-option products available under a parent coverage product code and maps
 * them into information records, either the one with a given unique identifier or all of them.
 * Both methods read from the shared coverage-option product helper, map the same fields, and take
 * the parent code from the argument rather than from the source item.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CovOptionProducts;
using FendeVan.Core.Workflows.V2.CovOptionProducts.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.CovOptionProducts.Queries.Helpers
{
    [Bind]
    public class AvailableCovOptionProductsHelper : IAvailableCovOptionProductsHelper
    {
        private readonly ICovOptionProductHelper _covOptionProductHelper;

        public AvailableCovOptionProductsHelper(ICovOptionProductHelper covOptionProductHelper)
        {
            _covOptionProductHelper = covOptionProductHelper;
        }

        /// <summary>
        /// Keeps the first available product whose identifier equals uniqueIdentifier and returns
        /// null when none matches; nothing is awaited, so the method runs synchronously and returns
        /// an already completed task.
        /// </summary>
        public async Task<CovOptionProductInformation> Get(CoverageProductCode parentCoverageProductCode, string uniqueIdentifier)
        {
            return _covOptionProductHelper
                   .RetrieveAllAvailableCovOptionProducts<CovOptionProductInfo>(parentCoverageProductCode)
                   .Where(x => x.CovOptionProductIdentifier == uniqueIdentifier)
                   .Select(x => new CovOptionProductInformation
                   {
                       PolicyProductCode = x.PolicyProductCode,
                       UniqueIdentifier = x.CovOptionProductIdentifier,
                       ShortName = x.ShortName,
                       ProductCode = x.ProductCode,
                       InitialGuaranteedPremiumPeriod = x.GuarInitRenewYears,
                       LevelTermPeriod = x.InitialPremRenewYrs,
                       ParentCoverageProductCode = parentCoverageProductCode
                   })
                   .FirstOrDefault();
        }

        /// <summary>
        /// Maps every available product for the parent code in the helper's order; an empty source
        /// gives an empty list.
        /// </summary>
        public async Task<List<CovOptionProductInformation>> Get(CoverageProductCode parentCoverageProductCode)
        {
            return _covOptionProductHelper
                .RetrieveAllAvailableCovOptionProducts<CovOptionProductInfo>(parentCoverageProductCode)
                .Select(x => new CovOptionProductInformation
                {
                    PolicyProductCode = x.PolicyProductCode,
                    UniqueIdentifier = x.CovOptionProductIdentifier,
                    ShortName = x.ShortName,
                    ProductCode = x.ProductCode,
                    InitialGuaranteedPremiumPeriod = x.GuarInitRenewYears,
                    LevelTermPeriod = x.InitialPremRenewYrs,
                    ParentCoverageProductCode = parentCoverageProductCode
                })
                .ToList();
        }
    }
}
