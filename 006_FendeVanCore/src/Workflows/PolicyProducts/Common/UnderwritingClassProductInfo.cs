/*
 * Pairs a policy product code with an underwriting class product identifier.
 */
namespace FendeVan.Core.Workflows.PolicyProducts.Common;

public class UnderwritingClassProductInfo
{
	public string PolicyProductCode { get; set; }

	public string UnderwritingClassProductIdentifier { get; set; }
}
