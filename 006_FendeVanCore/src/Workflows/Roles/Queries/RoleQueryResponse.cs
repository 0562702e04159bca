namespace FendeVan.Core.Workflows.Roles.Queries
{
    using FendeVan.Core.Workflows.Common.Responses;
    using FendeVan.Core.Workflows.Roles.Common;

    /// <summary>
    /// The single role found for a RoleQuery id, as the helper returned it.
    /// </summary>
    public class RoleQueryResponse : QueryResponse
    {
        /// <summary>
        /// Gets or sets the role information.
        /// </summary>
        public RoleInformation RoleInformation { get; set; }
    }
}
