/*
 * Response for the quick-compare summary, holding the policy's display and enablement flags, the
 * limited-pay flag and the comparison scenarios.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Portfolios.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    public class PolicySummaryQuickCompareQueryResponse : QueryResponse
    {
        /// <summary>
        /// A freshly built response starts with an empty scenario list rather than null.
        /// </summary>
        public PolicySummaryQuickCompareQueryResponse()
        {
            QuickCompareScenarios = new List<QuickCompareScenario>();
        }

        public int PolicyId { get; set; }

        /// <summary>
        /// Set from the policy's QuickCompareEnabled value.
        /// </summary>
        public bool? ShowQuickCompare { get; set; }

        public bool IsQuickCompareEnabled { get; set; }

        public bool CalcResultsAreUpToDate { get; set; }

        public bool IsLimitedPay { get; set; }

        public List<QuickCompareScenario> QuickCompareScenarios { get; set; }
    }
}
