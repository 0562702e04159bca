/*
 * Loads every product permission row from the common schema, attaches to each its permission
 * details from the permissions cache, and keeps the result in a process-wide cache under its own
 * key. The desktop-mode setting works as in the other caching helpers: only the exact string
 * "false" or a missing setting lets the cached list be returned.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using EntityFramework.Caching;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.ProductPermissions.Common;
using FendeVan.Core.Workflows.Permissions.Helpers;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers
{
	public class ProductPermissionsCachingHelper : IProductPermissionsCachingHelper
	{
		private const string CacheKey = "ProductPermissionsInformation";
		private readonly IFendeVanDbContextFactory dbContextFactory;
		private readonly PermissionsCachingHelper permissionInformationCachingHelper;

		public ProductPermissionsCachingHelper(IFendeVanDbContextFactory dbContextFactory, PermissionsCachingHelper permissionInformationCachingHelper)
		{
			this.dbContextFactory = dbContextFactory;
			this.permissionInformationCachingHelper = permissionInformationCachingHelper;
		}

		public List<ProductPermissionInformation> GetProductPermissionsInformation()
		{
			string desktopMode = ConfigurationManager.AppSettings["DesktopMode"] ?? "false";
		    var productPermissions = CacheManager.Current.Get(CacheKey) as List<ProductPermissionInformation>;
            if (productPermissions != null && desktopMode == "false")
		        return productPermissions;

		    var context = dbContextFactory.Get(SchemaName.Common);
			var productPermissionInformations = context.ProductPermissions.Select(productPermission => new ProductPermissionInformation
			{
				ProductGuid = productPermission.ProductGuid,
				ProductShortName = productPermission.ProductShortName,
				ProductVersionCode = productPermission.ProductVersionCode,
				Priority = productPermission.Priority,
				PermissionId = productPermission.PermissionId,
			}).ToList();

			// Each row asks the permissions cache again. In desktop mode every such call reloads
			// permissions, so a table of 50 rows means 50 permission loads.
			foreach (var productPermissionInformation in productPermissionInformations)
			{
			    // A PermissionId with no matching permission leaves Permission null rather than
			    // failing.
			    productPermissionInformation.Permission =
			        permissionInformationCachingHelper.GetPermissionsInformation()
			            .FirstOrDefault(x => x.PermissionId == productPermissionInformation.PermissionId);
			}

			CacheManager.Current.Add(CacheKey, productPermissionInformations);
			return productPermissionInformations;
		}
	}
}
