/*
 * Handles the by-name request by passing the names to the query helper and returning whatever list
 * it yields.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Permissions.Helpers;
using ShortBus;

namespace FendeVan.Core.Workflows.Permissions.Queries
{
    public class PermissionsFromNamesQueryHandler : IRequestHandler<PermissionsFromNamesQuery, PermissionsFromNamesQueryResponse>
	{
        private readonly IPermissionsQueryHelper permissionsQueryHelper;

        public PermissionsFromNamesQueryHandler(IPermissionsQueryHelper permissionsQueryHelper)
        {
            this.permissionsQueryHelper = permissionsQueryHelper;
        }

	    [Logging]
	    public PermissionsFromNamesQueryResponse Handle(PermissionsFromNamesQuery query)
        {
            // No message is added when nothing matches. Callers get an empty
            // PermissionsInformation collection instead of an error.
            var information = permissionsQueryHelper.GetAllByNames(query.PermissionNames);
            return new PermissionsFromNamesQueryResponse
            {
                PermissionsInformation = information
            };
        }
	}
}
