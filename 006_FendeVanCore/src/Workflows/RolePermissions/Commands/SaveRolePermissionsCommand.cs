/*
 * Request message carrying a role id and permission names instead of ids, answered with its own
 * response.
 */
using System.Collections.Generic;
using ShortBus;

namespace FendeVan.Core.Workflows.RolePermissions.Commands
{
    public class SaveRolePermissionsCommand : IAsyncRequest<SaveRolePermissionsCommandResponse>
    {
        public int RoleId { get; set; }

        public ICollection<string> PermissionNames { get; set; }
    }
}
