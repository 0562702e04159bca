/*
 * Loads one case transaction by its id from the Core schema and maps it to a
 * TransactionInformation. The handler reads the first Transactions row whose CaseTransactionId
 * matches. A private mapper then either returns an error response when no row is found or copies
 * the stored values across. The start and end ages and years and the order code are derived
 * through Transaction extension methods rather than read directly.
 */
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Workflows.Transactions.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Transactions.Queries
{
    public class GetTransactionQuery : IAsyncRequest<GetTransactionQueryResponse>
    {
        public int CaseTransactionId { get; set; }
    }

    /// <summary>
    /// CaseTransactionInformation stays null when the row is missing, and in that case the error is
    /// reported in Messages instead.
    /// </summary>
    public class GetTransactionQueryResponse : QueryResponse
    {
        public TransactionInformation CaseTransactionInformation { get; set; }
    }

    [Bind]
    public class GetTransactionQueryHandler : IAsyncRequestHandler<GetTransactionQuery, GetTransactionQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public GetTransactionQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public virtual async Task<GetTransactionQueryResponse> HandleAsync(GetTransactionQuery query)
        {
            // FirstOrDefaultAsync yields null rather than throwing when no row matches. Query
            // turns that null into an error response.
            var transaction = await _dbContextFactory.Get(SchemaName.Core).Transactions
                .FirstOrDefaultAsync(c => c.CaseTransactionId == query.CaseTransactionId);
            return Query(transaction);
        }

        private GetTransactionQueryResponse Query(Transaction dbTransaction)
        {
            var response = new GetTransactionQueryResponse();

            if (dbTransaction == null)
            {
                // Returns early with this error, so no partially filled TransactionInformation is
                // ever attached to the response.
                response.Messages.Add(new Message("ErrorReadingCaseTransaction", MessageSeverity.Error));
                return response;
            }

            // Properties not assigned here keep their defaults even when a row is found. For
            // example, PolicyId stays null and IsValid stays false.
            var transactionInformation = new TransactionInformation
            {
                CoverageId = dbTransaction.CoverageId,
                AnnuityId = dbTransaction.AnnuityId,
                Amount = dbTransaction.Amount,
                CaseTransactionId = dbTransaction.CaseTransactionId,
                Destination = dbTransaction.Destination,
                EndAge = dbTransaction.GetEndAge(),
                EndYear = dbTransaction.GetEndYear(),
                Frequency = dbTransaction.Frequency,
                Mode = dbTransaction.Mode,
                Source = dbTransaction.Source,
                StartAge = dbTransaction.GetStartAge(),
                StartYear = dbTransaction.GetStartYear(),
                SubType = dbTransaction.SubType,
                TertiaryType = dbTransaction.TertiaryType,
                TransactionType = dbTransaction.TransactionType,
                TransitionRemainingBalanceInLastYear = dbTransaction.TransitionRemainingBalanceInLastYear,
                Unit = dbTransaction.Unit,
                OrderCode = dbTransaction.GetOrderCode(),
                CalcUniqueIdentifier = dbTransaction.CalcUniqueIdentifier,
            };
            response.CaseTransactionInformation = transactionInformation;
            return response;
        }
    }
}
