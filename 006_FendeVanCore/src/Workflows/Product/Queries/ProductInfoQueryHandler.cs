/*
 * Reports whether the product behind a policy or portfolio has a strategy. Handle opens a
 * Master-schema context and reads the policy's product code. It then asks the product-permissions
 * helper for that product's version code and looks up the matching Products row by code and
 * version. The same context instance serves both database lookups. When no product row matches, an
 * empty response is returned instead of an error.
 */
using System;
using System.Linq;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers;
using ShortBus;

namespace FendeVan.Core.Workflows.Product.Queries
{
    public class ProductInfoQuery : IAsyncRequest<ProductInfoQueryResponse>, IRequest<ProductInfoQueryResponse>
    {
        public int? PolicyId { get; set; }
        public int? PortfolioId { get; set; }
    }

    [Bind]
    public class ProductInfoQueryHandler : IRequestHandler<ProductInfoQuery, ProductInfoQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IProductPermissionsQueryHelper _productPermissionsQueryHelper;

        public ProductInfoQueryHandler(IFendeVanDbContextFactory dbContextFactory,
            IProductPermissionsQueryHelper productPermissionsQueryHelper)
        {
            _dbContextFactory = dbContextFactory;
            _productPermissionsQueryHelper = productPermissionsQueryHelper;
        }

        public ProductInfoQueryResponse Handle(ProductInfoQuery request)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Master);
            var productCode = GetPolicyProductCode(dbContext, request);

            return GetProductInfo(dbContext, productCode);
        }

        private ProductInfoQueryResponse GetProductInfo(IFendeVanDbContext dbContext,
            string productCode)
        {
            var productVersionCode = GetProductVersionCode(productCode);

            // Filters on both code and version, so a product code with several versions resolves
            // to the version the helper ranks first.
            var query = dbContext.Products.Where(p =>
                p.ProductGuid == productCode && p.ProductVersionCode == productVersionCode);

            if (!query.Any())
            {
                // Leaves ProductCode null and HasStrategy false.
                return new ProductInfoQueryResponse();
            }

            // This runs the query a second time, and Single throws if more than one row shares
            // this code and version.
            var hasStrategy = query.Select(x => x.HasStrategy).Single();

            return new ProductInfoQueryResponse {HasStrategy = hasStrategy, ProductCode = productCode};
        }

        private string GetProductVersionCode(string productCode)
        {
            // Takes the first entry for the code in the helper's priority order, or null when the
            // code has no permission entry.
            var productVersionCode =
                _productPermissionsQueryHelper.GetProductPermissionsInformationByPriority()
                    .Where(pp => pp.ProductGuid == productCode)
                    .Select(ppi => ppi.ProductVersionCode)
                    .FirstOrDefault();
            return productVersionCode;
        }

        private string GetPolicyProductCode(IFendeVanDbContext dbContext, ProductInfoQuery request)
        {
            if (request.PolicyId == null && request.PortfolioId == null)
            {
                throw new InvalidOperationException(
                    "This ProductInfoQuery handler can only handle request where PolicyId or PortfolioId is not null");
            }

            // PolicyId is checked first, so PortfolioId is ignored when both are set. Several
            // policies can share a portfolio, and with no ordering the first row returned supplies
            // the code; null comes back when none match.
            var productCode =
                (request.PolicyId != null
                        ? dbContext.Policies.Where(p => p.PolicyId == request.PolicyId.Value)
                        : dbContext.Policies.Where(p => p.PortfolioId == request.PortfolioId.Value))
                    .Select(p => p.PolicyProductCode)
                    .FirstOrDefault();
            return productCode;
        }
    }
}
