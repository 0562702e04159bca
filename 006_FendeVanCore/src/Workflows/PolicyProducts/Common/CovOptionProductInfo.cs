/*
 * Holds the product identifiers and renewal-year figures for one coverage option, and a product
 * code for the ICoverageProductCode interface; either renewal-year figure may be null.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Interfaces;

namespace FendeVan.Core.Workflows.PolicyProducts.Common;

public class CovOptionProductInfo : ICoverageProductCode
{
	public string PolicyProductCode { get; set; }

	public string CovOptionProductIdentifier { get; set; }

	public string ShortName { get; set; }

	public int? InitialPremRenewYrs { get; set; }

	public int? GuarInitRenewYears { get; set; }

	public CoverageProductCode ProductCode { get; set; }
}
