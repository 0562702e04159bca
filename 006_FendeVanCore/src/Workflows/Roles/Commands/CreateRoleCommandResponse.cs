/*
 * Result of creating a role: the new role's information together with complete lists of roles and
 * permissions.
 */
namespace FendeVan.Core.Workflows.Roles.Commands
{
    using System.Collections.Generic;
    using FendeVan.Core.Models;
    using FendeVan.Core.Models.Messages;
    using FendeVan.Core.Workflows.Common.Responses;
    using FendeVan.Core.Workflows.Permissions.Common;
    using FendeVan.Core.Workflows.Roles.Common;

    public class CreateRoleCommandResponse : CommandResponse
    {
        /// <summary>
        /// Filled with every role, not only the one just created.
        /// </summary>
        public List<RoleInformation> AllRoles { get; set; }

        public List<PermissionInformation> AllPermissions { get; set; }

        public RoleInformation RoleInformation { get; set; }
    }
}
