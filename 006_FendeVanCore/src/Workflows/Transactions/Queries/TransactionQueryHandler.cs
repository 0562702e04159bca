/*
 * Resolves a TransactionQuery to a Transaction through IGetTransactionsHelper and offers both a
 * synchronous and an asynchronous entry point. Each call takes a database context from the factory
 * without a schema argument and passes it to the helper along with the query. Both entry points
 * are marked with the Logging attribute. If the helper returns null, the response holds a single
 * CaseTransactionNotFound error. Otherwise Messages is null and Transaction holds the result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Transactions.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Messages;
using ShortBus;

namespace FendeVan.Core.Workflows.Transactions.Queries
{
    [Bind((string)null)]
    public class TransactionQueryHandler : IAsyncRequestHandler<TransactionQuery, TransactionQueryResponse>,
        IRequestHandler<TransactionQuery, TransactionQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IGetTransactionsHelper _getTransactionsHelper;

        public TransactionQueryHandler(
            IFendeVanDbContextFactory dbContextFactory,
            IGetTransactionsHelper getTransactionsHelper)
        {
            _dbContextFactory = dbContextFactory;
            _getTransactionsHelper = getTransactionsHelper;
        }

        [Logging]
        public virtual async Task<TransactionQueryResponse> HandleAsync(TransactionQuery query)
        {
            var dbContext = _dbContextFactory.Get();
            var transaction = await _getTransactionsHelper.GetTransactionAsync(query, dbContext);
            var getTransactionQueryResponse = new TransactionQueryResponse
            {
                Messages = transaction != null ? null : new List<Message> { GetTransactionNotFoundErrorMessage() },
                Transaction = transaction
            };
            return getTransactionQueryResponse;
        }

        [Logging]
        public virtual TransactionQueryResponse Handle(TransactionQuery query)
        {
            // Same flow as HandleAsync, but it uses the helper's blocking GetTransaction instead.
            var dbContext = _dbContextFactory.Get();
            var transaction = _getTransactionsHelper.GetTransaction(query, dbContext);
            var getTransactionQueryResponse = new TransactionQueryResponse
            {
                Messages = transaction != null ? null : new List<Message> { GetTransactionNotFoundErrorMessage() },
                Transaction = transaction
            };
            return getTransactionQueryResponse;
        }

        private Message GetTransactionNotFoundErrorMessage()
        {
            // Uses the key CaseTransactionError with the detail CaseTransactionNotFound. This is a
            // different key from the ErrorReadingCaseTransaction that GetTransactionQueryHandler
            // reports when its lookup finds no row.
            return new Message("CaseTransactionError", MessageSeverity.Error, "CaseTransactionNotFound");
        }
    }
}
