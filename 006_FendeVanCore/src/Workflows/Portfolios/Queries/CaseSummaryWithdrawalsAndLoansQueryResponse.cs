/*
 * Whole-unit withdrawal and loan totals; each stays null when the policy has no transactions of
 * that type.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    public class CaseSummaryWithdrawalsAndLoansQueryResponse : QueryResponse
    {
        public int? TotalWithdrawalAmount { get; set; }
        public int? TotalLoanAmount { get; set; }
    }
}
