using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Transactions.Commands.Information;

namespace FendeVan.Core.Workflows.Transactions.Commands.Updaters
{
    /// <summary>
    /// Represent helper that knows how to update the properties that are common for all transaction types.
    /// </summary>
    public interface ITransactionsFieldUpdater
    {
        /// <summary>
        /// Updates the common fields across a policy's transactions, taking and returning the
        /// updater information in turn.
        /// </summary>
        Task<TransactionUpdaterInformation> Update(UpdateTransactionsCommand command, Policy policyToUpdate,
            IFendeVanDbContext dbContext, TransactionUpdaterInformation transactionUpdaterInformation);

    }
}
