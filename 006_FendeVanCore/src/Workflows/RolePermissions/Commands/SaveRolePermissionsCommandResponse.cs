/*
 * Command response extended with a user id, returned for the save role permissions command.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.RolePermissions.Commands
{
    public class SaveRolePermissionsCommandResponse : CommandResponse
    {
        public int UserId { get; set; }
    }
}
