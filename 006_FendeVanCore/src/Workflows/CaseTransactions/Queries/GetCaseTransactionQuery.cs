/*
 * Loads one case transaction by id from the Common schema and maps it into
 * CaseTransactionInformation. The sync and async handlers differ only in how the row is fetched;
 * both hand it to the shared Query method, which builds the response. Start and end ages and years
 * and the order code come from extension methods on the row rather than straight from columns.
 * When no row matches, the response carries an error message and no information object.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.CaseTransactions.Common;
using FendeVan.Core.Workflows.CaseTransactions.Extensions;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries
{
    public class GetCaseTransactionQuery : IRequest<GetCaseTransactionQueryResponse>, IAsyncRequest<GetCaseTransactionQueryResponse>
    {
        public int CaseTransactionId { get; set; }
    }

    public class GetCaseTransactionQueryHandler : IRequestHandler<GetCaseTransactionQuery, GetCaseTransactionQueryResponse>, IAsyncRequestHandler<GetCaseTransactionQuery, GetCaseTransactionQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public GetCaseTransactionQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public virtual GetCaseTransactionQueryResponse Handle(GetCaseTransactionQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            // FirstOrDefault yields null when the id matches nothing; Query turns that null into
            // an error response instead of throwing.
            var dbCaseTransaction = dbContext.CaseTransactions.FirstOrDefault(c => c.CaseTransactionId == query.CaseTransactionId);

            return Query(dbCaseTransaction);
        }

        public virtual async Task<GetCaseTransactionQueryResponse> HandleAsync(GetCaseTransactionQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            var dbCaseTransaction = await dbContext.CaseTransactions.FirstOrDefaultAsync(c => c.CaseTransactionId == query.CaseTransactionId);

            return Query(dbCaseTransaction);
        }

        /// <summary>
        /// Shared by both handlers so the null check and the field mapping stay identical for the
        /// sync and async paths.
        /// </summary>
        private GetCaseTransactionQueryResponse Query(CaseTransaction dbCaseTransaction)
        {
            var queryResponse = new GetCaseTransactionQueryResponse();

            if (dbCaseTransaction == null)
            {
                // Only the message key is returned and CaseTransactionInformation stays null, so
                // callers must check Messages before reading it.
                queryResponse.Messages.Add(new Message("ErrorReadingCaseTransaction", MessageSeverity.Error));
                return queryResponse;
            }

            // Fields not assigned here keep their defaults: PolicyId, TransactionParent,
            // SolveType, the mnemonic ages, and DisplayTransactionClass and IsValid as false.
            var caseTransactionInformation = new CaseTransactionInformation
            {
                CoverageId = dbCaseTransaction.CoverageId,
                AnnuityId = dbCaseTransaction.AnnuityId,
                Amount = dbCaseTransaction.Amount,
                CaseTransactionId = dbCaseTransaction.CaseTransactionId,
                Destination = dbCaseTransaction.Destination,
                EndAge = dbCaseTransaction.GetEndAge(),
                EndYear = dbCaseTransaction.GetEndYear(),
                Frequency = dbCaseTransaction.Frequency,
                Mode = dbCaseTransaction.Mode,
                Source = dbCaseTransaction.Source,
                StartAge = dbCaseTransaction.GetStartAge(),
                StartYear = dbCaseTransaction.GetStartYear(),
                SubType = dbCaseTransaction.SubType,
                TertiaryType = dbCaseTransaction.TertiaryType,
                TransactionType = dbCaseTransaction.TransactionType,
                TransitionRemainingBalanceInLastYear = dbCaseTransaction.TransitionRemainingBalanceInLastYear,
                Unit = dbCaseTransaction.Unit,
                OrderCode = dbCaseTransaction.GetOrderCode(),
                CalcUniqueIdentifier = dbCaseTransaction.CalcUniqueIdentifier
            };

            queryResponse.CaseTransactionInformation = caseTransactionInformation;
            return queryResponse;
        }
    }
}
