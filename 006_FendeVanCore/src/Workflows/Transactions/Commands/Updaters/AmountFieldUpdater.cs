/*
 * Parses the incoming field value into the transaction's amount, substituting zero for a missing
 * value, and passes the updater information on unchanged.
 */
namespace FendeVan.Core.Workflows.Transactions.Commands.Updaters
{
    using System.Data.Entity;
    using System.Threading.Tasks;
    using Models;
    using Models.Constants;
    using Models.DatabaseContexts;
    using Shared.Infrastructure.Ninject.BindingDefinitions;
    using Shared.Models.DatabaseContexts;
    using Shared.Workflows.Common.Commands.Updaters.Helpers;
    using Workflows.Transactions.Commands.Information;

    [Bind("Amount")]
    public class AmountFieldUpdater : ITransactionFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public AmountFieldUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<TransactionUpdaterInformation> Update(UpdateTransactionCommand command, Transaction transactionToUpdate,
            IFendeVanDbContext dbContext, TransactionUpdaterInformation transactionUpdaterInformation)
        {
            // A null value is replaced on the command itself, so the helper receives "0" instead
            // of null, and any later reader of the same command also sees "0".
            if (command.FieldValue == null)
            {
                command.FieldValue = "0";
            }

            transactionToUpdate.Amount = _updaterValueHelper.GetNullableDecimal(command.FieldValue);
            // An amount change adds no hub refresh and no notification rule.
            return transactionUpdaterInformation;
        }
    }
}
