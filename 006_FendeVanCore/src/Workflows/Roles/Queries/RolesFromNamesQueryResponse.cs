namespace FendeVan.Core.Workflows.Roles.Queries
{
    using System.Collections.Generic;
    using FendeVan.Core.Workflows.Common.Responses;
    using FendeVan.Core.Workflows.Roles.Common;

    /// <summary>
    /// Response to the role information by name query.
    /// </summary>
    public class RolesFromNamesQueryResponse : QueryResponse
    {
        /// <summary>
        /// Gets or sets the roles list.
        /// </summary>
        public List<RoleInformation> RolesInformation { get; set; }
    }
}
