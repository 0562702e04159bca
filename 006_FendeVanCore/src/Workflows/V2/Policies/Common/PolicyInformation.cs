/*
 * Plain data holder for a policy: its id, product group and code, optional effective date, age
 * calculation method and issue state code, with no behavior.
 */
using System;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.V2.Policies.Common
{
    public class PolicyInformation
    {
        public int PolicyId { get; set; }
        public PolicyProductGroupCode PolicyProductGroupCode { get; set; }
        public string PolicyProductCode { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public AgeCalculationMethod AgeCalculationMethod { get; set; }
        public string IssueStateCode { get; set; }
    }
}
