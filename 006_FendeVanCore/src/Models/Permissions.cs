/*
 * Defines a permission, which belongs to one category and reaches roles through RolePermission
 * rows, and a ProductPermission that ties a permission id to a product's guid, short name, version
 * code and priority.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Models
{
    /// <summary>
    /// Internal representation of the Illustration Server's Permissions object.
    /// </summary>
    public class Permission
    {
        /// <summary>
        /// RolePermissions starts as an empty list, so roles can be attached to a new permission
        /// without a null check.
        /// </summary>
        public Permission()
        {
            RolePermissions  = new List<RolePermission>();
        }

        public int PermissionId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int PermissionCategoryId { get; set; }

        public virtual ICollection<RolePermission> RolePermissions { get; set; }

        public virtual PermissionCategory PermissionCategory { get; set; }

        public virtual ProductPermission ProductPermission { get; set; }
    }

    public class ProductPermission
    {
        public int PermissionId { get; set; }

        public string ProductGuid { get; set; }

        public string ProductShortName { get; set; }

        public string ProductVersionCode { get; set; }

        public int Priority { get; set; }

        public virtual Permission Permission { get; set; }
    }
}
