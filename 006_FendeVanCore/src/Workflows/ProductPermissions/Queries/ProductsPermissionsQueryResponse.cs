/*
 * Response carrying a list of product permission entries together with the messages inherited from
 * QueryResponse.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.ProductPermissions.Common;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries
{
    public class ProductsPermissionsQueryResponse : QueryResponse
    {
        public List<ProductPermissionInformation> ProductsPermissions { get; set; }
    }
}
