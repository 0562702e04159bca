using System.Collections.Generic;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Permissions.Common;

namespace FendeVan.Core.Workflows.RolePermissions.Queries
{
    /// <summary>
    /// Query RolePermission response
    /// </summary>
    public class RolePermissionsQueryResponse:QueryResponse
    {
        /// <summary>
        /// Gets or sets current RoleId to return.
        /// </summary>
        public int RoleId { get; set; }

        /// <summary>
        /// Gets or sets the permissions of the role.
        /// </summary>
        public List<PermissionInformation> Permission { get; set; }
    }
}
