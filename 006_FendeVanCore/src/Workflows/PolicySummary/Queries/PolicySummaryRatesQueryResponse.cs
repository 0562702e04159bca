/*
 * Rate summary for a policy: one value per rate type, flags for when a type has several rates, and
 * whether the primary is specified. AlternateRate is null when the policy has none.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    public class PolicySummaryRatesQueryResponse : QueryResponse
    {
        public decimal PrimaryRate { get; set; }

        public decimal? AlternateRate { get; set; }

        public decimal MarginalRate { get; set; }

        public bool IsSpecified { get; set; }

        public bool HasMultiplePrimaryRate { get; set; }

        public bool HasMultipleAlternateRate { get; set; }

        public bool HasMultipleMarginalRate { get; set; }

        public int PolicyId { get; set; }
    }
}
