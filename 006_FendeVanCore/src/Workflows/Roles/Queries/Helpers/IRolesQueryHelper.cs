/*
 * Contract for reading role information by id, by a collection of names, or in full.
 */
using FendeVan.Core.Workflows.Roles.Common;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Roles.Queries.Helpers
{
    public interface IRolesQueryHelper
    {
        RoleInformation GetById(int roleId);
        List<RoleInformation> GetAllByNames(ICollection<string> rolesNames);
        List<RoleInformation> GetAll();
    }
}
