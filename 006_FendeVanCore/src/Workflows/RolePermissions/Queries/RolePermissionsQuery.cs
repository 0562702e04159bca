using ShortBus;

namespace FendeVan.Core.Workflows.RolePermissions.Queries
{
    /// <summary>
    /// Query RolePermissions
    /// </summary>
    public class RolePermissionsQuery : IAsyncRequest<RolePermissionsQueryResponse>, IRequest<RolePermissionsQueryResponse>
    {
        /// <summary>
        /// Gets or sets the RoleId.
        /// </summary>
        /// <value>
        /// The RoleId.
        /// </value>
        public int RoleId { get; set; }
    }
}
