using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.ProductPermissions.Common;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers
{
    /// <summary>
    /// Queries product permissions. The priority lookup takes the current information service as an
    /// argument.
    /// </summary>
    public interface IProductPermissionsQueryHelper
    {
        List<ProductPermissionInformation> GetAllByPermissionIds(List<int> permissionIds);
        List<ProductPermissionInformation> GetAll();

        List<ProductPermissionInformation> GetProductPermissionsInformationByPriority(ICurrentInformationService currentInformationService);
    }
}
