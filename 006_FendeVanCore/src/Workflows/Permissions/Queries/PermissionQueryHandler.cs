/*
 * Handles the single-permission request by asking the query helper for the id and wrapping the
 * result in a response.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Permissions.Helpers;
using ShortBus;

namespace FendeVan.Core.Workflows.Permissions.Queries
{
    public class PermissionQueryHandler : IRequestHandler<PermissionQuery, PermissionQueryResponse>
	{
        private readonly IPermissionsQueryHelper permissionsQueryHelper;

        public PermissionQueryHandler(IPermissionsQueryHelper permissionsQueryHelper)
        {
            this.permissionsQueryHelper = permissionsQueryHelper;
        }

        [Logging]
        public virtual PermissionQueryResponse Handle(PermissionQuery query)
	    {
            // GetById throws for an unknown id, so that exception leaves this method before any
            // response is built.
            var permission = permissionsQueryHelper.GetById(query.PermissionId);
            var queryResponse = new PermissionQueryResponse();

            if (permission == null)
            {
                queryResponse.Messages.Add(new Message("Error Reading Permission", MessageSeverity.Error));
                return queryResponse;
            }

            queryResponse.Permission = permission;
            return queryResponse;
        }
	}
}
