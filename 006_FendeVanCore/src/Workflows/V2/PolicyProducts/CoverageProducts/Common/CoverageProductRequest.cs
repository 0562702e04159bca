/*
 * Holds the values of a coverage product request as settable properties, with product code and
 * lives type nullable so either can stay unset.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Common
{
	public class CoverageProductRequest
	{
		public string UniqueIdentifier { get; set; }
		public CoverageProductCode? CoverageProductCode { get; set; }
		public CoverageLivesType? CoverageLivesType { get; set; }
		public PolicyProduct PolicyProduct { get; set; }
	}
}
