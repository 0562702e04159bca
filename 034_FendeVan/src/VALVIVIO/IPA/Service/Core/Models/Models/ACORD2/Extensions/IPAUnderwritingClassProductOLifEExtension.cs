/*
 * Extends the base underwriting class product extension with an IPAProductCodeGRP product code and
 * an IPAEstLimiteBesoinProtection flag.
 */
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions
{
	public class IPAUnderwritingClassProductOLifEExtension : UnderwritingClassProductOLifEExtension
	{
		public CoverageProductCode IPAProductCodeGRP { get; set; }

		public bool IPAEstLimiteBesoinProtection { get; set; }
	}
}
