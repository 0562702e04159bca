/*
 * Fetches stored transactions of one type under a chosen parent, which is an annuity, a coverage
 * or a policy. The handler picks a loader by TransactionParent, loads every transaction of that
 * parent, then keeps only the requested TransactionType in memory. For loan requests it appends
 * the policy's first tax-rate transaction. Each loader gets the Core context from the factory
 * itself.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using Transaction = FendeVan.Core.Models.Transaction;

namespace FendeVan.Core.Workflows.Transactions.Queries
{
    /// <seealso cref="ShortBus.IAsyncRequest{FendeVan.Core.Workflows.Transactions.Queries.GetTransactionsQueryResponse}" />
    public class GetTransactionsQuery : TransactionInformation, IAsyncRequest<GetTransactionsQueryResponse>
    {
    }

    public class GetTransactionsQueryResponse : QueryResponse
    {
        public List<Transaction> CaseTransactions { get; set; }
    }

    [Bind]
    public class GetTransactionsQueryHandler : IAsyncRequestHandler<GetTransactionsQuery, GetTransactionsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public GetTransactionsQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// Handles the asynchronous.
        /// </summary>
        /// <param name="query">The query.</param>
        public virtual async Task<GetTransactionsQueryResponse> HandleAsync(GetTransactionsQuery query)
        {
            // Starts empty, so a TransactionParent value not covered by the switch yields an empty
            // list rather than null.
            var result = new List<Transaction>();

            // Only the id matching the parent is read; the other ids on the query are ignored for
            // the main load.
            switch (query.TransactionParent)
            {
                case TransactionParent.Annuity:
                    result = await TransactionsQueryByAnnuity(query.AnnuityId);
                    break;

                case TransactionParent.Coverage:
                    result = await TransactionsQueryByCoverage(query.CoverageId);
                    break;

                case TransactionParent.Policy:
                    result = await TransactionsQueryByPolicy(query.PolicyId);
                    break;
            }

            // Filtering happens after loading, so the whole parent's transactions come from the
            // database. Example: a policy with 5 transactions of which 2 are Loan leaves 2 here.
            result =
                result.Where(p => p.TransactionType == query.TransactionType)
                    .ToList();

            // Loan results also carry a TaxRate row, looked up by PolicyId whatever the parent is;
            // it is added after the filter, so it survives despite its different type. With the
            // example above the response has 3 items.
            if (query.TransactionType == TransactionType.Loan)
            {
                var loanRate = await GetLoanRateByPolicy(query.PolicyId);
                if (loanRate != null)
                {
                    result.Add(loanRate);
                }
            }

            return new GetTransactionsQueryResponse
            {
                CaseTransactions = result
            };
        }

        private async Task<List<Transaction>> TransactionsQueryByCoverage(int? coverageId)
        {
            return
                await
                    _dbContextFactory.Get(SchemaName.Core).Transactions.Where(ct => ct.CoverageId == coverageId)
                        .ToListAsync();
        }

        /// <summary>
        /// Loads every TaxRate row of the policy and returns the first, or null if none; with no
        /// OrderBy, which row counts as first depends on the database's order.
        /// </summary>
        private async Task<Transaction> GetLoanRateByPolicy(int? policyId)
        {
            var infrastructureContext = _dbContextFactory.Get(SchemaName.Core);
            var result = new List<Transaction>();

            result.AddRange(await
                    infrastructureContext.Transactions.Where(
                                            p =>
                                                p.PolicyId == policyId &&
                                                p.TransactionType == TransactionType.TaxRate)
                                        .ToListAsync());

            return result.FirstOrDefault();
        }

        private async Task<List<Transaction>> TransactionsQueryByPolicy(int? policyId)
        {
            return await _dbContextFactory.Get(SchemaName.Core).Transactions.Where(ct => ct.PolicyId == policyId).ToListAsync();
        }

        /// <summary>
        /// Matches on AnnuityId only; as in the other loaders, no type filter is applied in the
        /// database query.
        /// </summary>
        private async Task<List<Transaction>> TransactionsQueryByAnnuity(int? annuityId)
        {
            return
                await
                    _dbContextFactory.Get(SchemaName.Core).Transactions.Where(ct => ct.AnnuityId == annuityId).ToListAsync();
        }
    }
}
