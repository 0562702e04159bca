/*
 * Parameterless request for the full product permission list.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries
{
	public class ProductsPermissionsQuery : IAsyncRequest<ProductsPermissionsQueryResponse>
	{

	}
}
