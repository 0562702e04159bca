using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Roles.Commands
{
    using System.Collections.Generic;
    using ShortBus;

    /// <summary>
    /// Asks for a new role with the given name and permissions.
    /// </summary>
    public class CreateRoleCommand : IAsyncRequest<CreateRoleCommandResponse>
    {
        public string Name { get; set; }

        /// <summary>
        /// Permissions are named, not given by id.
        /// </summary>
        public ICollection<string> PermissionsName { get; set; }

        /// <summary>
        /// Empties the roles cache once the role is created, so the new role is in the roles returned.
        /// </summary>
        public bool InvalidateCache { get; set; }
    }
}
