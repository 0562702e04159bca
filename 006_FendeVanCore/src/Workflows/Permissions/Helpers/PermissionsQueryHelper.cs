/*
 * Answers permission lookups by filtering the cached permission list from the caching helper in
 * memory. Each method fetches the list afresh, so no list is held between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Workflows.Permissions.Common;

namespace FendeVan.Core.Workflows.Permissions.Helpers
{
    public class PermissionsQueryHelper : IPermissionsQueryHelper
    {
        private readonly IPermissionsCachingHelper permissionsCachingHelper;

        public PermissionsQueryHelper(IPermissionsCachingHelper permissionsCachingHelper)
        {
            this.permissionsCachingHelper = permissionsCachingHelper;
        }

        /// <summary>
        /// Throws a plain Exception when no permission has the id. For example, id 7 throws when
        /// the list holds only ids 1 to 5.
        /// </summary>
        public PermissionInformation GetById(int permissionId)
        {
            var permission = permissionsCachingHelper.GetPermissionsInformation()
                .FirstOrDefault(permissionInformation => permissionInformation.PermissionId == permissionId);
            if (permission == null)
            {
                throw new Exception("Error Reading Permission");
            }
            return permission;
        }

        /// <summary>
        /// Names match exactly as the collection's Contains decides. Unmatched names are skipped,
        /// and no match gives an empty list, not an exception.
        /// </summary>
        public List<PermissionInformation> GetAllByNames(ICollection<string> permissionNames)
        {
            var permission = permissionsCachingHelper.GetPermissionsInformation()
                .Where(permissionInformation => permissionNames.Contains(permissionInformation.Name)).ToList();
            return permission;
        }

        public List<PermissionInformation> GetAll()
        {
            List<PermissionInformation> permissionsInformation = permissionsCachingHelper.GetPermissionsInformation().ToList();
            if (!permissionsInformation.Any())
                throw new Exception("Error Reading Permission");

            return permissionsInformation;
        }
    }
}
