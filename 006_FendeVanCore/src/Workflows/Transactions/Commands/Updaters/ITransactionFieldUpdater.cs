using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Transactions.Commands.Information;

namespace FendeVan.Core.Workflows.Transactions.Commands.Updaters
{
    /// <summary>
    /// Represent helper that knows how to update the properties that are common for all transaction types.
    /// </summary>
    public interface ITransactionFieldUpdater
    {
        /// <summary>
        /// Applies the fields common to all transaction types onto one transaction, and returns
        /// updater information that goes on to the next step.
        /// </summary>
        Task<TransactionUpdaterInformation> Update(UpdateTransactionCommand command, Transaction transactionToUpdate,
            IFendeVanDbContext dbContext, TransactionUpdaterInformation transactionUpdaterInformation);

    }
}
