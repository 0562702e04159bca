/*
 * Deletes a batch of transaction rows chosen by their CaseTransactionId. The handler gets a
 * context from the factory, loads every row whose id is in the command's list, marks each one
 * removed, and saves them in one call. It returns an empty CommandResponse whether or not anything
 * matched.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    /// <summary>
    /// Ids in TransactionIdList that match no row are ignored, and a repeated id still matches its
    /// row only once.
    /// </summary>
    public class DeleteTransactionsCommand : IAsyncRequest<CommandResponse>
    {
        /// <summary>
        /// Gets or sets the transaction identifier list.
        /// </summary>
        /// <value>
        /// The transaction identifier list.
        /// </value>
        public List<int> TransactionIdList { get; set; }
    }

    [Bind]
    public class DeleteTransactionsCommandHandler : IAsyncRequestHandler<DeleteTransactionsCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public DeleteTransactionsCommandHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(DeleteTransactionsCommand command)
        {
            var dbContext = _dbContextFactory.Get();

            // Get the transactions
            var transactionList = await dbContext.Transactions.Where(ct => command.TransactionIdList.Contains(ct.CaseTransactionId)).ToListAsync();

            // There could be cases where the transactions that are being deleted doesn't have any transactions.
            // E.g. Deleting additional payments that are part of the scenario comparison
            if (transactionList.Any())
            {
                // Each row is only marked for deletion here; nothing reaches the database until
                // the single save below.
                foreach (var transaction in transactionList)
                {
                    dbContext.Transactions.Remove(transaction);
                }

                // One SaveChangesAsync commits all removals together, and it is skipped when
                // nothing matched.
                await dbContext.SaveChangesAsync();
            }

            // The response carries no count, so callers cannot tell zero deletions from many.
            return new CommandResponse();
        }
    }
}
