/*
 * Joins one role to one permission, keeping both ids and both references.
 */
namespace FendeVan.Core.Models
{

    public class RolePermission
    {
        public int RoleId { get; set; }

        public int PermissionId { get; set; }

        public virtual Role Role { get; set; }

        public virtual Permission Permission { get; set; }
    }
}
