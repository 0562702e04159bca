/*
 * Deletes case transactions by id from the Common schema context. The handler loads every row
 * whose id is in the request list with one query, removes each row and saves once. Ids with no
 * matching row are ignored. It always returns an empty CommandResponse, whether or not anything
 * was deleted.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
    public class DeleteCaseTransactionsCommand : IAsyncRequest<CommandResponse>
    {
        /// <summary>
        /// Ids of the transactions to delete. Unknown or repeated ids do not cause an error,
        /// because only rows that actually exist are loaded.
        /// </summary>
        public List<int> CaseTransactionIdList { get; set; }
    }

    public class DeleteCaseTransactionsCommandHandler : IAsyncRequestHandler<DeleteCaseTransactionsCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ILog _log = LogManager.GetCurrentClassLogger();

        public DeleteCaseTransactionsCommandHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(DeleteCaseTransactionsCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            // Entity Framework translates the Contains call into a single SQL IN query instead of
            // one lookup per id.
            var caseTransactionsToDelete = await dbContext.CaseTransactions.Where(ct => command.CaseTransactionIdList.Contains(ct.CaseTransactionId)).ToListAsync();
            // When no ids match, SaveChangesAsync is not called at all.
            if (caseTransactionsToDelete.Any())
            {
                foreach (var caseTransactionToDelete in caseTransactionsToDelete)
                {
                    dbContext.CaseTransactions.Remove(caseTransactionToDelete);
                }
                // All removals are committed together in one SaveChangesAsync call.
                await dbContext.SaveChangesAsync();
            }

            return new CommandResponse();
        }
    }
}
