using ShortBus;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries
{
	/// <summary>
	/// Async request naming a user. The handler shown does not read UserName.
	/// </summary>
	public class ProductPermissionFromUserNameQuery : IAsyncRequest<ProductPermissionFromUserNameQueryResponse>
	{
		public string UserName { get; set; }
	}
}
