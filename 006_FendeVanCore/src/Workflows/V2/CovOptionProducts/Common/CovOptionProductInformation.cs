using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.V2.CovOptionProducts.Common
{
	/// <summary>
	/// This describes one optional rider product offered under a parent coverage, as returned by
	/// the cov option product queries.
	/// </summary>
	public class CovOptionProductInformation
	{
		/// <summary>
		/// Several option products can share this code, so UniqueIdentifier is what tells them
		/// apart.
		/// </summary>
		public string PolicyProductCode { get; set; }

		// This is specific to some of the option products for defining the name in the output and they
		// need to match what is defined in the source (ACORD2_Full.xml). Depending on the product querying for
		// two products may have the same policy product code - for example the CPCBK product which
		// is used for both Spousal Rider and Life Insured Rider, and a product may
		// reference both of the CPCBK products (Spousal Rider and Life Insured Rider) albeit these are
		// SDK products with a different unique identifier
		public string UniqueIdentifier { get; set; }

		// Associated with what is displayed in the output shortName tag
		public string ShortName { get; set; }

		public CoverageProductCode ProductCode { get; set; }

		// This occurs in the policy product level within the specResult tag to indicate the levelTerm period
		// for products that have this level of term information - for example some LTC riders
		public int? LevelTermPeriod { get; set; }

		// This occurs in the policy product level within the specResult tag and is used to indicate the
		// initial guaranteed premium period for some option products - for example some LTC
		// riders
		public int? InitialGuaranteedPremiumPeriod { get; set; }

    /// <summary>
    /// This is null when the product is not tied to a parent coverage product.
    /// </summary>
    public CoverageProductCode? ParentCoverageProductCode { get; set; }
  }
}
