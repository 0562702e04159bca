using System.Linq;
using FendeVan.Core.Workflows.Permissions.Common;
using FendeVan.Core.Workflows.Roles.Common;
using FendeVan.Core.Workflows.Roles.Queries.Helpers;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.RolePermissions.Queries.Helpers
{
    /// <summary>
    /// Reads role permissions from the cached role information.
    /// </summary>
    public class RolePermissionsQueryHelper : IRolePermissionsQueryHelper
    {
        private readonly IRolesCachingHelper roleInformationCachingHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="RolePermissionsQueryHelper"/> class.
        /// </summary>
        /// <param name="roleInformationCachingHelper">The role information caching helper.</param>
        public RolePermissionsQueryHelper(IRolesCachingHelper roleInformationCachingHelper)
        {
            this.roleInformationCachingHelper = roleInformationCachingHelper;
        }

        /// <summary>
        /// Gets the role permissions by roleId.
        /// </summary>
        /// <param name="roleId">The RoleId.</param>
        /// <returns>
        /// List{PermissionInformation}
        /// </returns>
        public List<PermissionInformation> GetRolePermissionsByPermissionsRoleId(int roleId)
        {
            // Every cached entry with this RoleId contributes its permissions. Duplicate entries
            // would therefore repeat permissions in the result, since nothing is de-duplicated.
            return (roleInformationCachingHelper.GetRolesInformation()
                .Where(roleInformation => roleInformation.RoleId == roleId)
                .SelectMany(roleInformation => roleInformation.Permissions).ToList());
        }
    }
}
