/*
 * Contract for reading permission information by id, by a collection of names, or all at once.
 */
using FendeVan.Core.Workflows.Permissions.Common;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Permissions.Helpers
{
    public interface IPermissionsQueryHelper
    {
        PermissionInformation GetById(int permissionId);
        List<PermissionInformation> GetAllByNames(ICollection<string> permissionNames);
        List<PermissionInformation> GetAll();
    }
}
