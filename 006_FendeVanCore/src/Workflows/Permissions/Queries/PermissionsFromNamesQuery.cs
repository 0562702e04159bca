/*
 * Synchronous request for all permissions whose names appear in the given collection.
 */
using System.Collections.Generic;
using ShortBus;

namespace FendeVan.Core.Workflows.Permissions.Queries
{
	public class PermissionsFromNamesQuery : IRequest<PermissionsFromNamesQueryResponse>
	{
        public ICollection<string> PermissionNames { get; set; }
	}
}
