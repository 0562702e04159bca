/*
 * Carries the premium option text plus the plus-premium start and end years and the offset year;
 * each year stays null when no matching transaction exists.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    public class PolicySummaryPremiumInformationQueryResponse : QueryResponse
    {
        public int? StartYear { get; set; }

        public int? EndYear { get; set; }

        public int? OffsetYear { get; set; }

        public string PremiumOption { get; set; }

        public new int PolicyId { get; set; }
    }
}
