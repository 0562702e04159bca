/*
 * Serves the roles-by-names query on both the synchronous and the asynchronous request paths. Each
 * path passes the requested names to the shared roles helper and wraps the list it returns.
 */
namespace FendeVan.Core.Workflows.Roles.Queries
{
    using System.Threading.Tasks;
    using FendeVan.Core.Infrastructure.Interceptors;
    using FendeVan.Core.Workflows.Roles.Queries.Helpers;
    using ShortBus;

    /// <summary>
    /// Handler for the role query by name.
    /// </summary>
    public class RolesFromNamesQueryHandler : IAsyncRequestHandler<RolesFromNamesQuery, RolesFromNamesQueryResponse>, IRequestHandler<RolesFromNamesQuery, RolesFromNamesQueryResponse>
    {
        private readonly IRolesQueryHelper rolesQueryHelper;

        public RolesFromNamesQueryHandler(IRolesQueryHelper rolesQueryHelper)
        {
            this.rolesQueryHelper = rolesQueryHelper;
        }

        [Logging]
        public virtual RolesFromNamesQueryResponse Handle(RolesFromNamesQuery query)
        {
            var rolesInformation = this.rolesQueryHelper.GetAllByNames(query.RolesNames);
            return new RolesFromNamesQueryResponse { RolesInformation = rolesInformation };
        }

        [Logging]
        public virtual async Task<RolesFromNamesQueryResponse> HandleAsync(RolesFromNamesQuery query)
        {
            var rolesInformation = this.rolesQueryHelper.GetAllByNames(query.RolesNames);
            return new RolesFromNamesQueryResponse { RolesInformation = rolesInformation };
        }
    }
}
