/*
 * Response carrying product permission entries for the requested permission ids, empty with an
 * error message when none were found.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.ProductPermissions.Common;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries
{
	public class ProductsPermissionsFromPermissionIdsQueryResponse : QueryResponse
	{
		public List<ProductPermissionInformation> ProductsPermissions { get; set; }
	}
}
