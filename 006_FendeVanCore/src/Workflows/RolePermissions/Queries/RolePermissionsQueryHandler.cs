using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.RolePermissions.Queries.Helpers;
using ShortBus;

namespace FendeVan.Core.Workflows.RolePermissions.Queries
{
    /// <summary>
    /// Synchronous handler that answers with a role's permissions taken from the role cache, not
    /// from the database.
    /// </summary>
    public class RolePermissionsQueryHandler : IRequestHandler<RolePermissionsQuery, RolePermissionsQueryResponse>
    {
        private readonly IRolePermissionsQueryHelper rolePermissionsQueryHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="RolePermissionsQueryHandler"/> class.
        /// </summary>
        /// <param name="rolePermissionsQueryHelper">The role permissions query helper.</param>

        public RolePermissionsQueryHandler(IRolePermissionsQueryHelper rolePermissionsQueryHelper)
        {
            this.rolePermissionsQueryHelper = rolePermissionsQueryHelper;
        }

        /// <summary>
        /// Handles the specified query.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns>
        /// <see cref="RolePermissionsQueryResponse" />
        /// </returns>
        [Logging]
        public virtual RolePermissionsQueryResponse Handle(RolePermissionsQuery query)
        {
            // An unknown role id gives an empty list, not null, so the caller cannot tell a
            // missing role from a role with no permissions.
            var rolePermissions = rolePermissionsQueryHelper.GetRolePermissionsByPermissionsRoleId(query.RoleId);

            // RoleId is echoed from the query, even when no role matched it.
            var rolePermissionQueryResponse = new RolePermissionsQueryResponse
            {
                RoleId = query.RoleId,
                Permission = rolePermissions
            };

            return rolePermissionQueryResponse;
        }
    }
}
