/*
 * Builds the product list from two queries on the common schema and the cached permissions, then
 * keeps it in the cache under one fixed key. Later calls return the cached list, except in desktop
 * mode, where every call rebuilds and stores it again.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using EntityFramework.Caching;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Permissions.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Products.Common;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers
{
	/// <summary>
	/// Caches one product information per product permission, each joined in memory to its
	/// permission from the permissions cache and to the modules of the product of the same
	/// ProductGuid. It follows the same DesktopMode rule as the other caching helpers.
	/// </summary>
	[Bind]
	public class ProductsCachingHelper : IProductsCachingHelper
	{
		/// <summary>
		/// The key is fixed, so all instances read and write the same cache entry.
		/// </summary>
		private const string CacheKey = "ProductInformations";
		private readonly IFendeVanDbContextFactory dbContextFactory;
		private readonly PermissionsCachingHelper permissionInformationCachingHelper;

		public ProductsCachingHelper(IFendeVanDbContextFactory dbContextFactory, PermissionsCachingHelper permissionInformationCachingHelper)
		{
			this.dbContextFactory = dbContextFactory;
			this.permissionInformationCachingHelper = permissionInformationCachingHelper;
		}

		public async Task<List<ProductInformation>> GetProductInformations()
		{
			// Any value other than the exact text "false" counts as desktop mode, "False"
			// included. An absent setting counts as off.
			string desktopMode = ConfigurationManager.AppSettings["DesktopMode"] ?? "false";
			// The as-cast gives null both when nothing is cached and when the entry holds another
			// type, and either case rebuilds the list.
			var productInformations = CacheManager.Current.Get(CacheKey) as List<ProductInformation>;
			if (productInformations != null && desktopMode == "false")
				return productInformations;

			var context = dbContextFactory.Get(SchemaName.Common);
			// Only the three needed columns are read, because the matching below runs in memory.
			var productPermissions = await context.ProductPermissions
				.Select(x => new { x.ProductGuid, x.Priority, x.PermissionId })
				.ToListAsync();
			// This is an inner join with one row per module. A product without modules contributes
			// no rows, so its informations get an empty module list.
			var productModules = await context.Products
				.Join(context.ProductModules, p => p.ProductId, m => m.ProductId, (p, m) => new { p.ProductGuid, m.Code, m.AvailableInProductSelector, m.AvailableInDesktop })
				.ToListAsync();
			var permissions = permissionInformationCachingHelper.GetPermissionsInformation();

			// One information is built per permission row, so a ProductGuid with two permissions
			// appears twice, each with the same modules. Permission is null when the permissions
			// cache has no matching id.
			productInformations = productPermissions.Select(productPermission => new ProductInformation
			{
				ProductGuid = productPermission.ProductGuid,
				Priority = productPermission.Priority,
				Permission = permissions.FirstOrDefault(x => x.PermissionId == productPermission.PermissionId),
				ProductModuleInformations = productModules
					.Where(x => x.ProductGuid == productPermission.ProductGuid)
					.Select(x => new ProductModuleInformation
					{
						Code = x.Code,
						AvailableInProductSelector = x.AvailableInProductSelector,
						AvailableInDesktop = x.AvailableInDesktop
					}).ToList()
			}).ToList();

			// In desktop mode the fresh list is stored as well, though the next call rebuilds it
			// anyway.
			CacheManager.Current.Add(CacheKey, productInformations);
			return productInformations;
		}
	}
}
