/*
 * Sets a transaction's start age from the command's field value and keeps the age range ordered.
 * When the new start age lies above the existing end age, the end age is raised to match and a
 * withdrawals refresh is queued. Otherwise the updater information comes back unchanged.
 */
using System.Threading.Tasks;

using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Transactions.Commands.Information;
using FendeVan.Core.Workflows.Withdrawals.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;

using JetBrains.Annotations;

namespace FendeVan.Core.Workflows.Transactions.Commands.Updaters
{
    [UsedImplicitly]
    [Bind("StartAge")]
    public class StartAgeFieldUpdater : ITransactionFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public StartAgeFieldUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        #region ITransactionFieldUpdater Members

        public async Task<TransactionUpdaterInformation> Update(UpdateTransactionCommand command, Models.Transaction transactionToUpdate, IFendeVanDbContext dbContext, TransactionUpdaterInformation transactionUpdaterInformation)
        {
            transactionToUpdate.StartAge = _updaterValueHelper.GetNullableInt(command.FieldValue);

            // A lifted comparison of nullable ints is false when either side is null, so a missing
            // age skips the clamp. Example: start 70 with end 65 sets end to 70.
            if (transactionToUpdate.StartAge > transactionToUpdate.EndAge && transactionToUpdate.StartAge.HasValue && transactionToUpdate.EndAge.HasValue)
            {
                transactionToUpdate.EndAge = transactionToUpdate.StartAge;

                transactionUpdaterInformation.HubInformationList.Add(new RefreshWithdrawalsHubInformation());
            }

            return transactionUpdaterInformation;
        }

        #endregion
    }
}
