using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    /// <summary>
    /// This query, returns the details of the "Premium" section of policy summary screen. 
    /// </summary>
    public class PolicySummaryPremiumQuery : IAsyncRequest<PolicySummaryPremiumQueryResponse>
    {
        /// <summary>
        /// Define query's mandatory parameter (PolicyId).
        /// </summary>
        public int PolicyId { get; set; }
    }

    /// <summary>
    /// Defines a query response for "PolicySummaryPremiumQuery"
    /// </summary>
    public class PolicySummaryPremiumQueryResponse : QueryResponse
    {
        /// <summary>
        /// Returns the payment frequency code.
        /// </summary>
        public TransactionFrequency PaymentFrequency { get; set; }

        /// <summary>
        /// Returns the minimum first year payment amount.
        /// </summary>
        public decimal? FirstYearMinPaymentAmount { get; set; }

        /// <summary>
        /// Returns the maximum first year payment amount.
        /// </summary>
        public decimal? FirstYearMaxPaymentAmount { get; set; }

        /// <summary>
        /// Returns the planned first year payment amount.
        /// </summary>
        public decimal? FirstYearPlannedPaymentAmount { get; set; }

        /// <summary>
        /// Returns a flag which is true, if the policy has additional payment.
        /// </summary>
        public bool HasAdditionalPayment { get; set; }

        /// <summary>
        /// Returns a flag which is TRUE, if calc results are up to date and don't need update.
        /// </summary>
        public bool CalcResultsAreUpToDate { get; set; }
    }
}
