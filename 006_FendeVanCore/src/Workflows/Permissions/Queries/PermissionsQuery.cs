/*
 * Parameterless request for the full list of permissions.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Permissions.Queries
{
    public class PermissionsQuery : IAsyncRequest<PermissionsQueryResponse>
	{
	}
}
