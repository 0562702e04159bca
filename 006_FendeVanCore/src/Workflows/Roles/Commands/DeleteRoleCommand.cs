namespace FendeVan.Core.Workflows.Roles.Commands
{
    using FendeVan.Core.Workflows.Common.Responses;
    using ShortBus;

    /// <summary>
    /// The delete role command.
    /// </summary>
    public class DeleteRoleCommand : IAsyncRequest<CommandResponse>
    {
        /// <summary>
        /// Gets the role id to delete
        /// </summary>
        public int RoleId { get; set; }
    }
}
