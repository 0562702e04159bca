/*
 * Declares an awaitable query that, for one policy id, returns a list of optional-benefit detail
 * records for a policy summary.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.PolicySummary.Queries.Information;

namespace FendeVan.Core.Workflows.PolicySummary.Queries.Helpers
{
    public interface IPolicySummaryOptionalBenefitsQueryHelper
    {
        Task<List<PolicySummaryOptionalBenefitDetailsInformation>> RetrieveDetailsInformation(int policyId);
    }
}
