namespace FendeVan.Core.Workflows.Roles.Queries
{
    using System.Collections.Generic;
    using FendeVan.Core.Infrastructure.Interceptors;
    using FendeVan.Core.Workflows.Roles.Queries.Helpers;
    using ShortBus;

    /// <summary>
    /// The role data query by name.
    /// </summary>
    public class RolesFromNamesQuery : IAsyncRequest<RolesFromNamesQueryResponse>, IRequest<RolesFromNamesQueryResponse>
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public ICollection<string> RolesNames { get; set; }
    }
}
