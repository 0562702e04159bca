/*
 * Lists the case transactions for one parent and one transaction type. TransactionParent chooses
 * whether rows are selected by annuity, coverage or policy id. The rows are then narrowed in
 * memory to the requested TransactionType. For loans, the policy's tax interest rate row is
 * appended after that filter, so it survives even though its type differs. Only an async handler
 * is provided.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.CaseTransactions.Common;
using System.Threading.Tasks;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries
{
    /// <summary>
    /// Inherits every CaseTransactionInformation field, but the handler reads only
    /// TransactionParent, the three ids and TransactionType.
    /// </summary>
    public class GetCaseTransactionsQuery : CaseTransactionInformation, IRequest<GetCaseTransactionsQueryResponse>, IAsyncRequest<GetCaseTransactionsQueryResponse>
    {
    }

    public class GetCaseTransactionsQueryHandler : IAsyncRequestHandler<GetCaseTransactionsQuery, GetCaseTransactionsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public GetCaseTransactionsQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public virtual async Task<GetCaseTransactionsQueryResponse> HandleAsync(GetCaseTransactionsQuery query)
        {

            List<CaseTransaction> result = new List<CaseTransaction>();

            // Any parent value without a case leaves result as the empty list, so the response
            // then holds no transactions rather than null.
            switch (query.TransactionParent)
            {
                case CaseTransactionParent.AnnuityCaseTemplate:
                    result = await CaseTransactionsQueryByAnnuity(query.AnnuityId);
                    break;
                case CaseTransactionParent.CoverageCaseTemplate:
                    result = await CaseTransactionsQueryByCoverage(query.CoverageId);
                    break;
                case CaseTransactionParent.PolicyCaseTemplate:
                    result = await CaseTransactionsQueryByPolicy(query.PolicyId);
                    break;

            }

            // Filtering runs after all rows for the parent are loaded; for example, a policy with
            // five rows of which two are Loan keeps those two.
            result = result.Where(p => p.TransactionType == query.TransactionType).ToList();
            // The interest lookup always uses PolicyId, whatever the parent; if PolicyId is unset
            // on the query, the lookup filters by that unset value.
            if (query.TransactionType == CaseTransactionType.Loan)
            {
                var loanInterestRate = await GetLoanInterestRateByPolicy(query.PolicyId);
                if (loanInterestRate != null)
                {
                    // Added after the type filter on purpose, since its type is TaxInterestRate
                    // and the filter would otherwise drop it.
                    result.Add(loanInterestRate);
                }
            }               
                
            return new GetCaseTransactionsQueryResponse
            {
                CaseTransactions = result
            };
        }

        /// <summary>
        /// Each helper gets its own context from the factory and materialises every row for the
        /// given id.
        /// </summary>
        private async Task<List<CaseTransaction>> CaseTransactionsQueryByCoverage(int? coverageId)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            return await dbContext.CaseTransactions.Where(ct => ct.CoverageId == coverageId).ToListAsync();
        }

        /// <summary>
        /// Takes the first TaxInterestRate row for the policy with no ordering applied, or null
        /// when there is none.
        /// </summary>
        private async Task<CaseTransaction> GetLoanInterestRateByPolicy(int? policyId)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            var results = new List<CaseTransaction>();

            results.AddRange(await dbContext.CaseTransactions.Where(p => p.PolicyId == policyId && p.TransactionType == CaseTransactionType.TaxInterestRate).ToListAsync());

            return results.FirstOrDefault();
        }

        private async Task<List<CaseTransaction>> CaseTransactionsQueryByPolicy(int? policyId)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            return await dbContext.CaseTransactions.Where(ct => ct.PolicyId == policyId).ToListAsync();
        }

        private async Task<List<CaseTransaction>> CaseTransactionsQueryByAnnuity(int? annuityId)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            return await dbContext.CaseTransactions.Where(ct => ct.AnnuityId == annuityId).ToListAsync();
        }
    }
}
