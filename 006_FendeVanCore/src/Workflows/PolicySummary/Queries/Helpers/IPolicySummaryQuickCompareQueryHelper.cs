/*
 * Declares an awaitable yes-or-no check of quick compare for one policy id.
 */
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.PolicySummary.Queries.Helpers
{
    public interface IPolicySummaryQuickCompareQueryHelper
    {
        Task<bool> IsQuickCompareEnabled(int policyId);
    }
}
