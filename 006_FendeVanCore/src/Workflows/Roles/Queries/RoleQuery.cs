namespace FendeVan.Core.Workflows.Roles.Queries
{
    using ShortBus;

    /// <summary>
    /// The role query.
    /// </summary>
    public class RoleQuery : IRequest<RoleQueryResponse>
    {
        /// <summary>
        /// Gets or sets the role id.
        /// </summary>
        public int RoleId { get; set; }
    }
}
