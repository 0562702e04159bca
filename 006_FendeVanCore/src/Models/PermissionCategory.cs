using System.Collections.Generic;

namespace FendeVan.Core.Models
{
    /// <summary>
    /// Internal representation of the Illustration Server's PermissionCategories.
    /// </summary>
    public class PermissionCategory
    {
        /// <summary>
        /// Groups permissions by name.
        /// </summary>
        public int PermissionCategoryId { get; set; }

        public string Name { get; set; }

        public virtual ICollection<Permission> Permissions { get; set; }
    }
}
