namespace FendeVan.Core.Workflows.Roles.Common
{
    using System.Collections.Generic;
    using FendeVan.Core.Workflows.Common.Responses;
    using FendeVan.Core.Workflows.Permissions.Common;

    /// <summary>
    /// The role information.
    /// </summary>
    public class RoleInformation
    {
        /// <summary>
        /// Gets or sets the role id.
        /// </summary>
        public int RoleId { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the permissions.
        /// </summary>
        public List<PermissionInformation> Permissions { get; set; }
    }
}
