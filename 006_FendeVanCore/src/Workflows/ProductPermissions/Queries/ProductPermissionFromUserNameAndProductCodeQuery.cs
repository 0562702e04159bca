/*
 * Request carrying a product code and an optional mode, answered with a yes-or-no flag.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries
{
	public class ProductPermissionFromUserNameAndProductCodeQuery : IAsyncRequest<ProductPermissionFromUserNameAndProductCodeQueryResponse>
	{
		public string ProductCode { get; set; }

		public int? ProductPermissionMode { get; set; }
	}
}
