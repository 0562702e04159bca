namespace FendeVan.Core.Workflows.Roles.Queries
{
    using System.Collections.Generic;
    using FendeVan.Core.Workflows.Common.Responses;
    using FendeVan.Core.Workflows.Roles.Common;

    /// <summary>
    /// Response to the roles query.
    /// </summary>
    public class RolesQueryResponse : QueryResponse
    {
        /// <summary>
        /// Gets or sets the roles list.
        /// </summary>
        public List<RoleInformation> RoleInformations { get; set; }
    }
}
