/*
 * Response holding the permissions matched by name, which the handler leaves empty when no name
 * matches.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Permissions.Common;

namespace FendeVan.Core.Workflows.Permissions.Queries
{
	public class PermissionsFromNamesQueryResponse : QueryResponse
	{
		public ICollection<PermissionInformation> PermissionsInformation{ get; set; }
	}
}
