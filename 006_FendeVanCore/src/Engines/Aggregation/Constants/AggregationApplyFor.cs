/*
 * Which issue-amount limit an aggregation applies to; no member is zero, so
 * default(AggregationApplyFor) is unnamed.
 */
namespace FendeVan.Core.Engines.Aggregation.Constants
{
    public enum AggregationApplyFor
    {
        MinIssueAmt = 1,
        MaxIssueAmt = 2
    }
}
