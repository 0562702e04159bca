/*
 * Response carrying the full permission list, set only when the helper returned at least one
 * entry.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Permissions.Common;

namespace FendeVan.Core.Workflows.Permissions.Queries
{
	public class PermissionsQueryResponse : QueryResponse
	{
		public List<PermissionInformation> Permissions { get; set; }
	}
}
