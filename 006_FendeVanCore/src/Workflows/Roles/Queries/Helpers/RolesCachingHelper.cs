/*
 * Loads every role with its permissions, each carrying name, description and category, from the
 * common schema. The list is kept in a process-wide cache under a fixed key. Reads reuse the
 * cached list unless desktop mode is on, and Invalidate drops the entry so the next read reloads.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Common.Logging;
using EntityFramework.Caching;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Permissions.Common;
using FendeVan.Core.Workflows.Roles.Common;

namespace FendeVan.Core.Workflows.Roles.Queries.Helpers
{
    public class RolesCachingHelper : IRolesCachingHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private const string CacheKey = "RolesInformation";
        private readonly ILog _log = LogManager.GetCurrentClassLogger();

        public RolesCachingHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public List<RoleInformation> GetRolesInformation()
        {
			string desktopMode = ConfigurationManager.AppSettings["DesktopMode"] ?? "false";
			var roles = CacheManager.Current.Get(CacheKey) as List<RoleInformation>;
			// A cache hit is logged at info level. With DesktopMode set to anything but "false",
			// the cached list is ignored and the database is read every time.
			if (roles != null && desktopMode == "false")
			{
				_log.Info("Cach is enabled");
				return roles;
			}

            IFendeVanDbContext context = _dbContextFactory.Get(SchemaName.Common);
            // Permission details are read through each role's join rows, so a role's list holds
            // one entry per role-permission row.
            var rolesInfos =  context.Roles.Select(role => new RoleInformation
            {
                Name = role.Name,
                RoleId = role.RoleId,
                Permissions = role.RolePermissions.Select(rolePermission => new PermissionInformation
                {
                    PermissionId = rolePermission.PermissionId,
                    Name = rolePermission.Permission.Name,
                    Description = rolePermission.Permission.Description,
                    CategoryName = rolePermission.Permission.PermissionCategory.Name
                }).ToList()
            }).ToList();

			CacheManager.Current.Add(CacheKey, rolesInfos);
			return rolesInfos;
        }

        /// <summary>
        /// Removes only the role entry. The permissions and product-permissions caches keep their
        /// lists.
        /// </summary>
        public void Invalidate()
        {
            CacheManager.Current.Remove(CacheKey);
        }
    }
}
