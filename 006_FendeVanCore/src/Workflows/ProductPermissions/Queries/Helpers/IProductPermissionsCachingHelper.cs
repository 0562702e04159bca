/*
 * Contract that returns a list of ProductPermissionInformation records, taking no arguments.
 */
using FendeVan.Core.Workflows.ProductPermissions.Common;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers
{
    public interface IProductPermissionsCachingHelper
    {
        List<ProductPermissionInformation> GetProductPermissionsInformation();
    }
}
