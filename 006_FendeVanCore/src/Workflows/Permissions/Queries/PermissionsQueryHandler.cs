/*
 * Handles the full-list permission request through both the synchronous and asynchronous handler
 * interfaces. Each reads every permission from the query helper and places the list in the
 * response. The two methods repeat the same steps, so a change to one belongs in the other too.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Permissions.Helpers;
using ShortBus;

namespace FendeVan.Core.Workflows.Permissions.Queries
{
    public class PermissionsQueryHandler : IRequestHandler<PermissionsQuery, PermissionsQueryResponse>,
                                           IAsyncRequestHandler<PermissionsQuery, PermissionsQueryResponse>
	{
	    private readonly IPermissionsQueryHelper permissionsQueryHelper;

        public PermissionsQueryHandler(IPermissionsQueryHelper permissionsQueryHelper)
	    {
	        this.permissionsQueryHelper = permissionsQueryHelper;
	    }

        [Logging]
        public virtual PermissionsQueryResponse Handle(PermissionsQuery query)
	    {
            // GetAll throws on an empty list, so an empty permission table surfaces as that
            // exception.
            var permissionsInformation = permissionsQueryHelper.GetAll();
            var queryResponse = new PermissionsQueryResponse();
            if (!permissionsInformation.Any())
            {
                queryResponse.Messages.Add(new Message("Error Reading Permissions",MessageSeverity.Error));
			    return queryResponse;
		    }

            queryResponse.Permissions = permissionsInformation;
            return queryResponse;
	    }

        [Logging]
	    public async Task<PermissionsQueryResponse> HandleAsync(PermissionsQuery query)
        {
            // The whole lookup runs synchronously on the calling thread, and the returned task is
            // already complete.
            var permissionsInformation = permissionsQueryHelper.GetAll();
            var queryResponse = new PermissionsQueryResponse();
            if (!permissionsInformation.Any())
            {
                queryResponse.Messages.Add(new Message("Error Reading Permissions", MessageSeverity.Error));
                return queryResponse;
            }
    
            queryResponse.Permissions = permissionsInformation;
            return queryResponse;
        }
	}
}
