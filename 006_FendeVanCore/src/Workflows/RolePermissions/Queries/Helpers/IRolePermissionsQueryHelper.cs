/*
 * Contract that lists the PermissionInformation records linked to a given role id.
 */
using FendeVan.Core.Workflows.Permissions.Common;
using System.Collections.Generic;
using System.Net.Http;

namespace FendeVan.Core.Workflows.RolePermissions.Queries.Helpers
{
    public interface IRolePermissionsQueryHelper
    {
        List<PermissionInformation> GetRolePermissionsByPermissionsRoleId(int roleId);
    }
}
