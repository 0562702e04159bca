/*
 * Filters coverage queries by coverage or by policy, and builds a text identifier from a coverage
 * product's protection code.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using System.Linq;

namespace FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Extensions
{
	public static class IPACoverageProductExtension
	{
		private const char UNIQUE_IDENTIFIER_SEPARATOR = '_';

		public static IQueryable<Coverage> FindBy(this IQueryable<Coverage> list, int policyId, int? coverageId)
	    {
			// A non-null coverageId matches on that id alone and ignores policyId and type;
			// otherwise only Coverage-type rows of the policy match.
			return list.Where(c => coverageId != null ? c.CoverageId == coverageId : c.PolicyId == policyId && c.CoverageType == CoverageType.Coverage);
		}

		public static string CoverageProductIdentifier(CoverageProduct coverageProduct)
	    {
            // A null protection code formats as an empty string.
            return string.Format("{0}", coverageProduct.OLifEExtension.IPACodeProtection);
	    }
	}
}
