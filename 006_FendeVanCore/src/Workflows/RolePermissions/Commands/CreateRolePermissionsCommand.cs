/*
 * Request message pairing a role id with a collection of permission ids, answered asynchronously
 * with a command response.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.RolePermissions.Commands
{
    public class CreateRolePermissionsCommand : IAsyncRequest<CommandResponse>
    {
        public int RoleId { get; set; }

        public ICollection<int> PermissionIds { get; set; }
    }
}
