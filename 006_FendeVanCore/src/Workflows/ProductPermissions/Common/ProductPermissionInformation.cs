using FendeVan.Core.Workflows.Permissions.Common;

namespace FendeVan.Core.Workflows.ProductPermissions.Common
{
	/// <summary>
	/// A product-level grant of one permission. Permission is filled from the permissions cache by
	/// matching PermissionId.
	/// </summary>
	public class ProductPermissionInformation
	{
		public string ProductGuid { get; set; }
		public string ProductShortName { get; set; }
		public string ProductVersionCode { get; set; }
		public int Priority { get; set; }
		/// <summary>
		/// The permission mode the grant applies to; null (no mode) applies to every mode.
		/// </summary>
		public int? Mode { get; set; }
		public int PermissionId { get; set; }
		/// <summary>
		/// This is null when no cached permission has a matching PermissionId.
		/// </summary>
		public PermissionInformation Permission { get; set; }
	}
}
