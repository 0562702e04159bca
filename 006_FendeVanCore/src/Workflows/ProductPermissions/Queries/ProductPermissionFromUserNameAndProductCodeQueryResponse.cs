/*
 * Response carrying one yes-or-no product-permission flag plus the inherited messages.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries
{
	public class ProductPermissionFromUserNameAndProductCodeQueryResponse : QueryResponse
	{
		public bool HasProductPermission { get; set; }
	}
}
