/*
 * Summary of a policy's withdrawals and loans: the option from its plan details, whether more than
 * one exists, and details of the first one. The nullable fields stay null when the policy has
 * none. The bounds are years or ages depending on TransactionUnit.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    public class PolicySummaryWithdrawalsAndLoansQueryResponse : QueryResponse
    {
        public int PolicyId { get; set; }

        public WithdrawalLoanOption WithdrawalLoanOption { get; set; }

        public bool HasMultipleWithdrawalOrLoan { get; set; }

        public decimal? FirstWithdrawalOrLoanAmount { get; set; }

        public TransactionUnit? TransactionUnit { get; set; }

        public TransactionSubType? FirstWithdrawalOrLoanType { get; set; }

        public int? MinWithdrawalOrLoanAgeOrYear { get; set; }

        public int? MaxWithdrawalOrLoanAgeOrYear { get; set; }
    }
}
