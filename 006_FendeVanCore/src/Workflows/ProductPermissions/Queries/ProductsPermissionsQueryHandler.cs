/*
 * Returns every product permission from the permissions helper in one response. When the helper
 * yields nothing, the response still comes back with an empty list and a Fatal message added
 * instead of an exception. Callers must inspect Messages to tell failure from success.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.ProductPermissions.Queries;
using FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers;
using ShortBus;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries
{
    public class ProductsPermissionsQueryHandler : IAsyncRequestHandler<ProductsPermissionsQuery,
        ProductsPermissionsQueryResponse>
    {
        private readonly IProductPermissionsQueryHelper _productPermissionsQueryHelper;

        public ProductsPermissionsQueryHandler(IProductPermissionsQueryHelper productPermissionsQueryHelper)
        {
            _productPermissionsQueryHelper = productPermissionsQueryHelper;
        }

        [Logging]
        public virtual async Task<ProductsPermissionsQueryResponse> HandleAsync(ProductsPermissionsQuery query)
        {
            var productsPermissionsQueryResponse = new ProductsPermissionsQueryResponse
            {
                ProductsPermissions = _productPermissionsQueryHelper.GetAll()
            };

            // An empty list is treated as a read failure, not as a valid empty result.
            if (!productsPermissionsQueryResponse.ProductsPermissions.Any())
            {
                productsPermissionsQueryResponse.Messages.Add(new Message("ProductsPermissions",
                    MessageSeverity.Fatal, "Error Reading ProductsPermissions"));
            }

            return productsPermissionsQueryResponse;
        }
    }
}
