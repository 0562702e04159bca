/*
 * Answers three kinds of case-transaction query, two of them in both async and blocking forms, by
 * reading CaseTransactions from a context the factory returns for the common schema. Every handler
 * goes through one of two private lookups with the same filters, one awaited and one blocking, so
 * any filter change must be made in both. A lookup matches either a single id, or coverage plus
 * all three type levels exactly. Single-item handlers return the first match or a
 * "CaseTransactionNotFound" error message; the list handler returns every match and adds no
 * message.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries
{
    /// <summary>
    /// The list query is handled only asynchronously; the single and mini queries also have
    /// synchronous forms.
    /// </summary>
    public class CaseTransactionsQueryHandler : IAsyncRequestHandler<CaseTransactionQuery, CaseTransactionQueryResponse>,
                                                IRequestHandler<CaseTransactionQuery, CaseTransactionQueryResponse>,
                                                IAsyncRequestHandler<CaseTransactionsQuery, CaseTransactionsQueryResponse>,
                                                IAsyncRequestHandler<CaseTransactionMiniQuery, CaseTransactionMiniQueryResponse>,
                                                IRequestHandler<CaseTransactionMiniQuery, CaseTransactionMiniQueryResponse>
    {
        /// <summary>
        /// Asked for a context again on every lookup rather than holding one context for the
        /// handler's lifetime.
        /// </summary>
        private readonly IFendeVanDbContextFactory dbContextFactory;

        public CaseTransactionsQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            this.dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<CaseTransactionMiniQueryResponse> HandleAsync(CaseTransactionMiniQuery query)
        {
            // Passing the id means a set CaseTransactionId makes the lookup ignore coverage and
            // all three type fields.
            var caseTransactions = await CaseTransactionsQuery(query.CoverageId, query.CaseTransactionId, query.TransactionType, query.SubType, query.TertiaryType);
            var response = new CaseTransactionMiniQueryResponse();

            // An empty result leaves CaseTransactionId and Amount at their defaults and reports
            // only the error message.
            if (!caseTransactions.Any())
            {
                response.Messages.Add(new Message("CaseTransactionError", MessageSeverity.Error, "CaseTransactionNotFound"));
                return response;
            }

            // If several rows share the coverage and types, the first one returned is used; the
            // lookup applies no ordering.
            var dbCaseTransaction = caseTransactions.FirstOrDefault();
            response.CaseTransactionId = dbCaseTransaction.CaseTransactionId;
            // A null Amount is reported as zero, so a row with Amount null gives response Amount
            // 0.
            response.Amount = dbCaseTransaction.Amount.HasValue ? dbCaseTransaction.Amount.Value : 0;

            return response;
        }

        [Logging]
        public virtual CaseTransactionMiniQueryResponse Handle(CaseTransactionMiniQuery query)
        {
            // Same steps as the async mini handler, but through the blocking lookup.
            var caseTransactions = CaseTransactionsQuerySync(query.CoverageId, query.CaseTransactionId, query.TransactionType, query.SubType, query.TertiaryType);
            var response = new CaseTransactionMiniQueryResponse();

            if (!caseTransactions.Any())
            {
                response.Messages.Add(new Message("CaseTransactionError", MessageSeverity.Error, "CaseTransactionNotFound"));
                return response;
            }

            var dbCaseTransaction = caseTransactions.FirstOrDefault();
            response.CaseTransactionId = dbCaseTransaction.CaseTransactionId;
            response.Amount = dbCaseTransaction.Amount.HasValue ? dbCaseTransaction.Amount.Value : 0;

            return response;
        }

        [Logging]
        public virtual async Task<CaseTransactionQueryResponse> HandleAsync(CaseTransactionQuery query)
        {
            // Always passes null for the id, so this query matches only on coverage and the three
            // type fields.
            var caseTransactions = await CaseTransactionsQuery(query.CoverageId, null, query.TransactionType, query.SubType, query.TertiaryType);

            // Messages is null on success rather than an empty list, and CaseTransaction is null
            // when nothing matched.
            return new CaseTransactionQueryResponse
                {
                    Messages = caseTransactions.Any()
                        ? null
                        : new List<Message>
                        {
                            new Message("CaseTransactionError", MessageSeverity.Error, "CaseTransactionNotFound")
                        },
                    CaseTransaction = caseTransactions.Any()
                        ? caseTransactions.FirstOrDefault()
                        : null
                };
        }

        [Logging]
        public virtual CaseTransactionQueryResponse Handle(CaseTransactionQuery query)
        {
            var caseTransactions = CaseTransactionsQuerySync(query.CoverageId, null, query.TransactionType, query.SubType, query.TertiaryType);

            return new CaseTransactionQueryResponse
            {
                Messages = caseTransactions.Any()
                    ? null
                    : new List<Message>
                        {
                            new Message("CaseTransactionError", MessageSeverity.Error, "CaseTransactionNotFound")
                        },
                CaseTransaction = caseTransactions.Any()
                    ? caseTransactions.FirstOrDefault()
                    : null
            };
        }

        [Logging]
        public virtual async Task<CaseTransactionsQueryResponse> HandleAsync(CaseTransactionsQuery query)
        {
            var response = new CaseTransactionsQueryResponse();
            // Returns the list as it comes back, possibly empty.
            var caseTransactions = await CaseTransactionsQuery(query.CoverageId, null, query.TransactionType, query.SubType, query.TertiaryType);

            response.CaseTransactions = caseTransactions;
            return response;
        }

        private async Task<List<CaseTransaction>> CaseTransactionsQuery(int? coverageId, int? caseTransactionId, CaseTransactionType? transactionType, CaseTransactionSubType? subType, CaseTransactionTertiaryType? tertiaryType)
        {
            // This method does not dispose the context, so its lifetime rests with the factory.
            var dbContext = dbContextFactory.Get(SchemaName.Common);

            // An id lookup skips every other filter, even when coverage or types were also
            // supplied.
            if (caseTransactionId != null)
                return await dbContext.CaseTransactions.Where(ct => ct.CaseTransactionId == caseTransactionId).ToListAsync();

            // Both sides are compared as nullable integers; under Entity Framework's default null
            // handling a null argument matches null columns, so subType null finds only rows whose
            // SubType is null, not rows of any SubType.
            return await dbContext.CaseTransactions.Where(ct => ct.CoverageId == coverageId
                                                             && (int?)ct.TransactionType == (int?)transactionType
                                                             && (int?)ct.SubType         == (int?)subType
                                                             && (int?)ct.TertiaryType    == (int?)tertiaryType)
                                                   .ToListAsync();
        }

        private List<CaseTransaction> CaseTransactionsQuerySync(int? coverageId, int? caseTransactionId, CaseTransactionType? transactionType, CaseTransactionSubType? subType, CaseTransactionTertiaryType? tertiaryType)
        {
            var dbContext = dbContextFactory.Get(SchemaName.Common);

            if (caseTransactionId != null)
                return dbContext.CaseTransactions.Where(ct => ct.CaseTransactionId == caseTransactionId).ToList();

            // Must stay identical to the async filter so both handler forms return the same rows
            // for the same query.
            return dbContext.CaseTransactions.Where(ct => ct.CoverageId == coverageId
                                                    && (int?)ct.TransactionType == (int?)transactionType
                                                    && (int?)ct.SubType         == (int?)subType
                                                    && (int?)ct.TertiaryType    == (int?)tertiaryType
                                                    ).ToList();
        }
    }
}
