/*
 * Contract that returns a list of PermissionInformation records, taking no arguments.
 */
using FendeVan.Core.Workflows.Permissions.Common;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Permissions.Helpers
{
    public interface IPermissionsCachingHelper
    {
        List<PermissionInformation> GetPermissionsInformation();
    }
}
