/*
 * Updater picked for the "Frequency" field. It parses the entered text as an integer and stores it
 * on the transaction as a TransactionFrequency. It adds no hub refresh and no adjustment flag.
 */
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Payments.Commands.Information;
using FendeVan.Core.Workflows.Payments.Notifications;
using FendeVan.Core.Workflows.Transactions.Commands;
using FendeVan.Core.Workflows.Transactions.Commands.Information;
using FendeVan.Core.Workflows.Transactions.Extensions;
using FendeVan.Core.Workflows.Withdrawals.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Transactions.Commands.Updaters
{
    [Bind("Frequency")]
    public class FrequencyFieldUpdater : ITransactionFieldUpdater
    {
        public async Task<TransactionUpdaterInformation> Update(UpdateTransactionCommand command, Transaction transactionToUpdate, IFendeVanDbContext dbContext, TransactionUpdaterInformation transactionUpdaterInformation)
        {
            // int.Parse throws on null or non-numeric text. The enum cast does not check the
            // range, so "2" becomes (TransactionFrequency)2 whether or not that value is defined.
            transactionToUpdate.Frequency = (TransactionFrequency?)int.Parse(command.FieldValue);

            // The information object is returned untouched, so the handler sends only its standard
            // notifications.
            return transactionUpdaterInformation;
        }
    }
}
