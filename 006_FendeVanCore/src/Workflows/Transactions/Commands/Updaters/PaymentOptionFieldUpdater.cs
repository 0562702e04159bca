/*
 * Field updater for the payment option. It stores the command's FieldValue as the transaction's
 * TertiaryType, asks listeners to refresh payments, and returns the same information object it
 * received.
 */
namespace FendeVan.Core.Workflows.Transactions.Commands.Updaters
{
    using System.Threading.Tasks;

    using FendeVan.Core.Models.Constants;
    using FendeVan.Core.Models.DatabaseContexts;
    using FendeVan.Core.Workflows.Payments.Commands.Information;
    using FendeVan.Core.Workflows.Transactions.Commands.Information;
    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

    [Bind("PaymentOption")]
    public class PaymentOptionFieldUpdater : ITransactionFieldUpdater
    {
        public async Task<TransactionUpdaterInformation> Update(UpdateTransactionCommand command, Models.Transaction transactionToUpdate, IFendeVanDbContext dbContext, TransactionUpdaterInformation transactionUpdaterInformation)
        {
            // int.Parse throws for a null or non-numeric FieldValue. The cast does not check the
            // range, so "3" becomes TransactionTertiaryType value 3 whether or not that value is
            // defined.
            transactionToUpdate.TertiaryType = (TransactionTertiaryType)int.Parse(command.FieldValue);
            transactionUpdaterInformation.HubInformationList.Add(new RefreshPaymentsHubInformation());
            return transactionUpdaterInformation;
        }
    }
}
