/*
 * Sets the transaction's start year from the field value. When the new start passes the end year,
 * it moves the end year forward so the range stays ordered and asks the payments and withdrawals
 * hubs to refresh.
 */
namespace FendeVan.Core.Workflows.Transactions.Commands.Updaters
{
    using System.Data.Entity;
    using System.Threading.Tasks;
    using Models;
    using Models.DatabaseContexts;
    using Shared.Infrastructure.Ninject.BindingDefinitions;
    using Shared.Models.DatabaseContexts;
    using Shared.Workflows.Common.Commands.Updaters.Helpers;
    using Workflows.Transactions.Commands.Information;

    [Bind("StartYear")]
    public class StartYearFieldUpdater : ITransactionFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public StartYearFieldUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<TransactionUpdaterInformation> Update(UpdateTransactionCommand command, Transaction transactionToUpdate,
            IFendeVanDbContext dbContext, TransactionUpdaterInformation transactionUpdaterInformation)
        {
            transactionToUpdate.StartYear = _updaterValueHelper.GetNullableInt(command.FieldValue);

            // This is a lifted comparison on int?, so if either year is null the result is false
            // and the end year is left alone. Example: start 10 with end 5 gives end 10, while
            // start 3 with end 5 changes nothing.
            if (transactionToUpdate.StartYear > transactionToUpdate.EndYear)
            {
                transactionToUpdate.EndYear = transactionToUpdate.StartYear;
                // The refreshes and the year-limit rule are requested only when the end year was
                // moved.
                transactionUpdaterInformation.HubInformationList.Add(new Payments.Commands.Information.RefreshPaymentsHubInformation());
                transactionUpdaterInformation.HubInformationList.Add(new Withdrawals.Commands.Information.RefreshWithdrawalsHubInformation());
                transactionUpdaterInformation.NotificationRuleSet.Add("Payments_ToYearLimit"); 
            }

            return transactionUpdaterInformation;
        }
    }
}
