/*
 * Declares an empty public class with no members or behavior of its own.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Coverages.Common;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    public class BasePolicySummaryCoverageDetailsQueryResult
    {
    }
}
