/*
 * Totals a policy's withdrawals and loans for a case summary. One database query loads every
 * transaction of either type for the policy. The list is then split by type in memory, and each
 * amount is floored to a whole number before it is added to its running total.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    [Bind]
    public class CaseSummaryWithdrawalsAndLoansQueryHandler :
        IAsyncRequestHandler<CaseSummaryWithdrawalsAndLoansQuery, CaseSummaryWithdrawalsAndLoansQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public CaseSummaryWithdrawalsAndLoansQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<CaseSummaryWithdrawalsAndLoansQueryResponse> HandleAsync(
            CaseSummaryWithdrawalsAndLoansQuery query)
        {
            var db = _dbContextFactory.Get();

            var queryResponse = new CaseSummaryWithdrawalsAndLoansQueryResponse();

            // When PolicyId is null, the HasValue test makes the filter match nothing, so both
            // totals come back null.
            var transactions = await db.Transactions
                .Where(ct => query.PolicyId.HasValue && ct.PolicyId == query.PolicyId &&
                             (ct.TransactionType == TransactionType.Loan ||
                              ct.TransactionType == TransactionType.Withdrawal))
                .ToListAsync();

            if (transactions == null)
            {
                return queryResponse;
            }

            var withdrawalTransactions = transactions.Where(w => w.TransactionType == TransactionType.Withdrawal)
                .ToList();
            var loanTransactions = transactions.Where(l => l.TransactionType == TransactionType.Loan)
                .ToList();
            foreach (var withdrawalTransaction in withdrawalTransactions)
            {
                // Floor rounds toward negative infinity, and a null Amount counts as zero; for
                // example, 120.75 and 30.40 give 120 + 30 = 150, while -5.5 would give -6.
                var amount = (int) System.Math.Floor(withdrawalTransaction.Amount ?? 0);
                // The total starts null and only becomes a number once a transaction of this type
                // exists, so a policy with no withdrawals yields null rather than zero.
                queryResponse.TotalWithdrawalAmount = (queryResponse.TotalWithdrawalAmount ?? 0) + amount;
            }

            foreach (var loanTransaction in loanTransactions)
            {
                var amount = (int) System.Math.Floor(loanTransaction.Amount ?? 0);
                queryResponse.TotalLoanAmount = (queryResponse.TotalLoanAmount ?? 0) + amount;
            }

            return queryResponse;
        }
    }
}
