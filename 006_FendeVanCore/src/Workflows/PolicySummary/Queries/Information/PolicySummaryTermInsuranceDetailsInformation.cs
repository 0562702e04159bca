/*
 * Holds one insured's term insurance figures as settable properties: an optional amount, a cost,
 * renewal-protection and early-termination flags, and an optional coverage duration.
 */
namespace FendeVan.Core.Workflows.PolicySummary.Queries.Information
{
    public class PolicySummaryTermInsuranceDetailsInformation
    {
        public int InsuredId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public decimal? Amount { get; set; }

        public decimal Cost { get; set; }

        public bool HasRenewalProtectionBenefit { get; set; }

        public bool EarlyCoverageTermination { get; set; }

        public int? CoverageDuration { get; set; }
    }
}
