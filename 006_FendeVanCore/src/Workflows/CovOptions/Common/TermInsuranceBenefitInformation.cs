/*
 * Data for one term insurance benefit. It holds coverage, insured and parent insured ids; the
 * product code and coverage type; an amount with a maximum; a duration and an early-termination
 * flag; the insured's name and entity; the available products; and the ratings. The nullable ids,
 * amounts and duration stay null when the producer does not fill them.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Common;

namespace FendeVan.Core.Workflows.CovOptions.Common
{
    public class TermInsuranceBenefitInformation
    {
        public int? CoverageId { get; set; }
        public int? InsuredId { get; set; }
        public int? ParentInsuredId { get; set; }
        public CoverageProductCode CoverageProductCode { get; set; }
        public CoverageType CoverageType { get; set; }
        public decimal? CoverageAmount { get; set; }
        public decimal? MaximumCoverageAmount { get; set; }
        public bool EarlyCoverageTermination { get; set; }
        public int? CoverageDuration { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public List<CoverageProductInfo> CoverageProducts { get; set; }
        public string TermId { get; set; }
        public Insured Insured { get; set; }
        public IEnumerable<int> PermanentRatings { get; set; }
        public bool IsAvailable { get; set; }
    }
}
