/*
 * Plain data record carrying one permission's id, name, description and category name.
 */
namespace FendeVan.Core.Workflows.Permissions.Common
{
	public class PermissionInformation
	{
		public int PermissionId { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string CategoryName { get; set; }
	}
}
