/*
 * Response carrying the permission found, alongside the messages inherited from QueryResponse.
 */
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Permissions.Common;

namespace FendeVan.Core.Workflows.Permissions.Queries
{
	public class PermissionQueryResponse : QueryResponse
	{
		public PermissionInformation Permission { get; set; }
	}
}
