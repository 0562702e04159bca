namespace FendeVan.Core.Workflows.Roles.Queries
{
    using FendeVan.Core.Infrastructure.Interceptors;
    using FendeVan.Core.Workflows.Roles.Queries.Helpers;
    using ShortBus;

    /// <summary>
    /// Handler for the role query.
    /// </summary>
    public class RoleQueryHandler : IRequestHandler<RoleQuery, RoleQueryResponse>
    {
        /// <summary>
        /// The role query helper.
        /// </summary>
        private readonly IRolesQueryHelper rolesQueryHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="RoleQueryHandler"/> class.
        /// </summary>
        /// <param name="rolesQueryHelper">
        /// The role query helper.
        /// </param>
        public RoleQueryHandler(IRolesQueryHelper rolesQueryHelper)
        {
            this.rolesQueryHelper = rolesQueryHelper;
        }

        /// <summary>
        /// The handle the Query.
        /// </summary>
        /// <param name="query">
        /// The query.
        /// </param>
        /// <returns>
        /// Return the Response RoleQueryResponse.
        /// </returns>
        [Logging]
        public virtual RoleQueryResponse Handle(RoleQuery query)
        {
            // The response is built before the lookup, so it still comes back when the helper
            // finds nothing.
            var response = new RoleQueryResponse();
            // No message is added here, so callers must check RoleInformation themselves rather
            // than rely on Messages.
            response.RoleInformation = this.rolesQueryHelper.GetById(query.RoleId);

            return response;
        }
    }
}
