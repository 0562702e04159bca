/*
 * Handles the by-permission-id request by asking the product-permissions query helper for the
 * matching entries. An empty result is flagged with an error message.
 */
using System.Linq;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.ProductPermissions.Common;
using FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers;
using ShortBus;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries
{
    public class ProductsPermissionsFromPermissionIdsQueryHandler : IRequestHandler<ProductsPermissionsFromPermissionIdsQuery, ProductsPermissionsFromPermissionIdsQueryResponse>
	{
	    private readonly IProductPermissionsQueryHelper productPermissionsQueryHelper;

        public ProductsPermissionsFromPermissionIdsQueryHandler(IProductPermissionsQueryHelper productPermissionsQueryHelper)
	    {
            this.productPermissionsQueryHelper = productPermissionsQueryHelper;
	    }

	    [Logging]
	    public virtual ProductsPermissionsFromPermissionIdsQueryResponse Handle(ProductsPermissionsFromPermissionIdsQuery query)
		{
            var queryResponse = new ProductsPermissionsFromPermissionIdsQueryResponse
            {
                ProductsPermissions = productPermissionsQueryHelper.GetAllByPermissionIds(query.PermissionsIds)
            };

            // An empty result still returns the response with its empty list, and the error
            // message is added beside it. Callers must check Messages rather than expect an
            // exception.
            if (!queryResponse.ProductsPermissions.Any())
	        {
                queryResponse.Messages.Add(new Message("ProductsPermissionsFromPermissionsIdError", MessageSeverity.Error, "Error Reading ProductsPermissionsFromPermissionIds"));
	        }

		    return queryResponse;
		}
	}
}
