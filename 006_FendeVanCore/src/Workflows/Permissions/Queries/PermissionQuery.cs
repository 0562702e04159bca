/*
 * Request for the single permission whose id is given.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Permissions.Queries
{
    public class PermissionQuery : IAsyncRequest<PermissionQueryResponse>
	{
	    public int PermissionId { get; set; }
	}
}
