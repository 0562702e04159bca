using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models
{
    /// <summary>
    /// The association is defined because though the same person can be an insured on Policy, and insured on Rider.
    /// Since they are different products, there is NA for corresponding Source field meaning no corresponding Insured can exist.
    /// </summary>
    public class InsuredCoverage
    {
        /// <summary>
        /// Join row between an insured and a coverage, also carrying the insured's type on that
        /// coverage.
        /// </summary>
        public int InsuredId { get; set; }
        public InsuredType InsuredType { get; set; }
        public int CoverageId { get; set; }

        public virtual Insured Insured { get; set; }

        public virtual Coverage Coverage { get; set; }
    }
}
