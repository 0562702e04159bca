
/*
 * Returns the new policy's id and a success flag.
 */
namespace FendeVan.Core.Workflows.Persistence.Helpers.Information
{
	public class CopyPolicyResult
	{
		public int PolicyId { get; set; }

		public bool Success { get; set; }
	}
}
