/*
 * Answers the roles query, which takes no filters, with every role the shared roles helper returns
 * from GetAll.
 */
namespace FendeVan.Core.Workflows.Roles.Queries
{
    using FendeVan.Core.Infrastructure.Interceptors;
    using FendeVan.Core.Workflows.Roles.Queries.Helpers;
    using ShortBus;

    /// <summary>
    /// Handler for the roles query.
    /// </summary>
    public class RolesQueryHandler : IRequestHandler<RolesQuery, RolesQueryResponse>
    {
        private readonly IRolesQueryHelper rolesQueryHelper;

        public RolesQueryHandler(IRolesQueryHelper rolesQueryHelper)
        {
            this.rolesQueryHelper = rolesQueryHelper;
        }

        [Logging]
        public RolesQueryResponse Handle(RolesQuery query)
        {
            var rolesInformation = this.rolesQueryHelper.GetAll();
            // The helper's list is placed in the response as it is, without copying or filtering.
            return new RolesQueryResponse { RoleInformations = rolesInformation };
        }
    }
}
