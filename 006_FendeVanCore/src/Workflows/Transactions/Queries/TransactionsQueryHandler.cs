/*
 * Answers TransactionsQuery by passing the query and a Core database context to
 * IGetTransactionsHelper. The handler returns whatever list the helper produces inside a new
 * response. Selecting the transactions, including the use of the query's TransactionInformation
 * fields, is left entirely to the helper.
 */
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Workflows.Transactions.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Transactions.Queries
{
    [Bind]
    public class TransactionsQueryHandler : IAsyncRequestHandler<TransactionsQuery, TransactionsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IGetTransactionsHelper _getTransactionsHelper;

        public TransactionsQueryHandler(IFendeVanDbContextFactory dbContextFactory,IGetTransactionsHelper getTransactionsHelper)
        {
            _dbContextFactory = dbContextFactory;
            _getTransactionsHelper = getTransactionsHelper;
        }

        [Logging]
        public virtual async Task<TransactionsQueryResponse> HandleAsync(TransactionsQuery query)
        {
            // The context is created here and passed to the helper, so the helper queries through
            // the context chosen by this handler.
            var dbContext = _dbContextFactory.Get(SchemaName.Core);
          

            // Only CaseTransactions is set; the inherited QueryResponse members stay as the
            // response's own initialisation leaves them.
            var retval = new TransactionsQueryResponse
            {
                CaseTransactions = await _getTransactionsHelper.GetTransactionsAsync(query, dbContext)
            };
            return retval;
        }
     
    }
}
