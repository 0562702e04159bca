/*
 * Response carrying the product permission entries the handler gets from its helper for the
 * requested mode.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.ProductPermissions.Common;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries
{
	public class ProductPermissionFromUserNameQueryResponse : QueryResponse
	{
		public List<ProductPermissionInformation> ProductPermissions { get; set; }
	}
}
