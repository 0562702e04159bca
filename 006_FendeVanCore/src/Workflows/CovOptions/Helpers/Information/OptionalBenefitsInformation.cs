/*
 * Holds three lists side by side (applicable cov option products, insureds and optional benefit
 * entries) so they can be returned or passed as one result.
 */
using System.Collections.Generic; 
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.Insureds.Common;

namespace FendeVan.Core.Workflows.CovOptions.Helpers.Information
{
    public class OptionalBenefitsInformation
    {
        public List<CovOptionProduct> ApplicableOptionalBenefits { get; set; }

        public List<InsuredInformation> Insureds { get; set; }

        /// <summary>
        /// Fully qualified because the element type has the same name as this class but lives in
        /// the CovOptions.Queries namespace.
        /// </summary>
        public List<CovOptions.Queries.OptionalBenefitsInformation> OptionalBenefits { get; set; }
    }
}
