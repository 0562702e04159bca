/*
 * Requests the withdrawal and loan summary for a single policy by its id.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    public class PolicySummaryWithdrawalsAndLoansQuery : IAsyncRequest<PolicySummaryWithdrawalsAndLoansQueryResponse>
    {
        public int PolicyId { get; set; }
    }
}
