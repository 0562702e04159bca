/*
 * Loads every permission with its category name from the common schema and keeps the list in a
 * process-wide cache under one fixed key. Callers reach it through the query helper, which filters
 * the returned list in memory.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using EntityFramework.Caching;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Permissions.Common;

namespace FendeVan.Core.Workflows.Permissions.Helpers
{
    public class PermissionsCachingHelper : IPermissionsCachingHelper
    {
        private const string CacheKey = "PermissionsInformation";
        private readonly IFendeVanDbContextFactory dbContextFactory;

        public PermissionsCachingHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            this.dbContextFactory = dbContextFactory;
        }

        public List<PermissionInformation> GetPermissionsInformation()
        {
			// Any value other than exactly "false" bypasses the cached copy, and a missing setting
			// counts as "false". With "true" or "False", every call reloads from the database.
			string desktopMode = ConfigurationManager.AppSettings["DesktopMode"] ?? "false";
			var permissions = CacheManager.Current.Get(CacheKey) as List<PermissionInformation>;
            if (permissions != null && desktopMode == "false")
                return permissions;

            var context = dbContextFactory.Get(SchemaName.Common);
            var permissionInformations = context.Permissions.Select(permission => new PermissionInformation
            {
                PermissionId = permission.PermissionId,
                Name = permission.Name,
                Description = permission.Description,
                CategoryName = permission.PermissionCategory.Name
            }).ToList();

            // The fresh list is stored even when the cache was bypassed.
            CacheManager.Current.Add(CacheKey, permissionInformations);
            return permissionInformations;
        }
    }
}
