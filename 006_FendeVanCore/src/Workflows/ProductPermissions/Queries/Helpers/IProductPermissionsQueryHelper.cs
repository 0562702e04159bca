using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.ProductPermissions.Common;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers
{
    /// <summary>
    /// Queries product permissions. The priority lookup reads the current agent from the current
    /// information service the helper is given.
    /// </summary>
    public interface IProductPermissionsQueryHelper
    {
        List<ProductPermissionInformation> GetAllByPermissionIds(List<int> permissionIds);
        List<ProductPermissionInformation> GetAll();

        List<ProductPermissionInformation> GetProductPermissionsInformationByPriority(int? productPermissionMode = null);
    }
}
