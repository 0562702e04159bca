/*
 * Synchronous request for product permission entries belonging to any of the listed permission
 * ids.
 */
using System.Collections.Generic;
using ShortBus;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries
{
    public class ProductsPermissionsFromPermissionIdsQuery : IRequest<ProductsPermissionsFromPermissionIdsQueryResponse>
    {
        public List<int> PermissionsIds { get; set; }
    }
}
