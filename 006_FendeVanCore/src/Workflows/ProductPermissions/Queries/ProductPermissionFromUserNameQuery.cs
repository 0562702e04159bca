using ShortBus;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries
{
	/// <summary>
	/// Async request naming a user. The handler shown does not read UserName.
	/// </summary>
	public class ProductPermissionFromUserNameQuery : IAsyncRequest<ProductPermissionFromUserNameQueryResponse>, IRequest<ProductPermissionFromUserNameQueryResponse>
	{
		public string UserName { get; set; }

		/// <summary>
		/// Null keeps only the product permissions without a mode.
		/// </summary>
		public int? ProductPermissionMode { get; set; }
	}
}
