/*
 * Updater picked for the "IncreaseMode" field. It maps the entered code to a
 * TransactionIncreaseMode and resets the amount and percent fields so only the one belonging to
 * the chosen mode holds a value. It then asks the UI to refresh the withdrawals or payments view,
 * depending on what kind of transaction was edited.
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
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using ShortBus;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Transactions.Commands.Updaters
{
    [Bind("IncreaseMode")]
    public class IncreaseModeFieldUpdater : ITransactionFieldUpdater
    {
        public async Task<TransactionUpdaterInformation> Update(UpdateTransactionCommand command, Transaction transactionToUpdate, IFendeVanDbContext dbContext, TransactionUpdaterInformation transactionUpdaterInformation)
        {
            // "0" gives Percentage, "1" gives DollarAmount, and any other text clears the mode to
            // null.
            transactionToUpdate.IncreaseMode = ParseFieldValue(command.FieldValue);

            // Example: "1" selects DollarAmount, so IncreaseAmount becomes 0 and IncreasePercent
            // becomes null.
            if (transactionToUpdate.IncreaseMode == TransactionIncreaseMode.DollarAmount)
            {
                transactionToUpdate.IncreaseAmount = 0;
                transactionToUpdate.IncreasePercent = null;
            }
            else if (transactionToUpdate.IncreaseMode == TransactionIncreaseMode.Percentage)
            {
                // With Percentage the roles swap: the percent starts at 0 and the dollar amount is
                // cleared. A null mode matches neither branch and leaves both values as they were.
                transactionToUpdate.IncreaseAmount = null;
                transactionToUpdate.IncreasePercent = 0;
            }

            // The two checks are independent, so a transaction that is both a withdrawal and a
            // payment deposit queues both refreshes.
            if (transactionToUpdate.IsWithdrawal())
            {
                transactionUpdaterInformation.HubInformationList.Add(new RefreshWithdrawalsHubInformation());
            }

            if (transactionToUpdate.IsPaymentDeposit())
            {
                // These hub entries reach the UI through the handler's
                // TransactionFieldChangedNotification.
                transactionUpdaterInformation.HubInformationList.Add(new RefreshPaymentsHubInformation());
            }

            return transactionUpdaterInformation;
        }

        /// <summary>
        /// Mode codes arrive as text, so the switch compares strings rather than numbers.
        /// </summary>
        private TransactionIncreaseMode? ParseFieldValue(string fieldValue)
        {
            switch (fieldValue)
            {
                case "0":
                    return TransactionIncreaseMode.Percentage;
                case "1":
                    return TransactionIncreaseMode.DollarAmount;
                default:
                    return null;
            }
        }
    }
}
