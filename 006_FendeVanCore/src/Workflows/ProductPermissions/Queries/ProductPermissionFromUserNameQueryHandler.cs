/*
 * Handles the user-name product-permission request, both directly and through the asynchronous
 * interface. It asks the product-permissions query helper for the entries of the query's mode and
 * returns them in a response.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers;
using ShortBus;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries
{
	[Bind]
	public class ProductPermissionFromUserNameQueryHandler : IRequestHandler<ProductPermissionFromUserNameQuery, ProductPermissionFromUserNameQueryResponse>, IAsyncRequestHandler<ProductPermissionFromUserNameQuery, ProductPermissionFromUserNameQueryResponse>
	{
		private readonly ICurrentInformationService _currentInformationService;
		private readonly IProductPermissionsQueryHelper _productPermissionsQueryHelper;

		public ProductPermissionFromUserNameQueryHandler(IProductPermissionsQueryHelper productPermissionsQueryHelper
                                                        ,ICurrentInformationService currentInformationService)
		{
			_productPermissionsQueryHelper = productPermissionsQueryHelper;
		    _currentInformationService = currentInformationService;
		}

        [Logging]
		public virtual ProductPermissionFromUserNameQueryResponse Handle(ProductPermissionFromUserNameQuery query)
		{
			// Only the query's mode is read. The current-information service decides whose
			// permissions are returned, ordered by priority inside the helper.
			var productPermissionFromUser = new ProductPermissionFromUserNameQueryResponse
			{
				ProductPermissions = _productPermissionsQueryHelper.GetProductPermissionsInformationByPriority(query.ProductPermissionMode)
		    };
            // No message is added here, whatever the helper returns.
            return productPermissionFromUser;
		}

		/// <summary>
		/// The callers send the query asynchronously; the lookup itself is synchronous.
		/// </summary>
		[Logging]
		public virtual System.Threading.Tasks.Task<ProductPermissionFromUserNameQueryResponse> HandleAsync(ProductPermissionFromUserNameQuery query)
		{
			// Task.FromResult wraps the finished response, so the work runs on the caller's
			// thread. Any exception from Handle is thrown at the call rather than stored in the
			// task.
			return System.Threading.Tasks.Task.FromResult(Handle(query));
		}
	}
}
