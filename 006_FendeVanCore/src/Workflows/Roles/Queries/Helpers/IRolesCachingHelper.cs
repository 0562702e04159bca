/*
 * Contract for reading role information, plus an Invalidate call for clearing held data.
 */
using FendeVan.Core.Workflows.Roles.Common;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Roles.Queries.Helpers
{
    public interface IRolesCachingHelper
    {
        List<RoleInformation> GetRolesInformation();

        void Invalidate();
    }
}
