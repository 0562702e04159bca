/*
 * Pairs a policy product code with a coverage product identifier, the mapping input for premium
 * option text.
 */
namespace FendeVan.Core.Workflows.PolicyProducts.Common;

public class CoverageProductInfo
{
	public string PolicyProductCode { get; set; }

	public string CoverageProductIdentifier { get; set; }
}
