/*
 * Holds an insured id and a flag for including uninsurable cases, true unless changed.
 */
namespace FendeVan.Core.Workflows.PolicyProducts.Common;

public class PermanentRatingsInformation
{
	public int InsuredId { get; set; }

	public bool IncludeUninsurable { get; set; } = true;
}
