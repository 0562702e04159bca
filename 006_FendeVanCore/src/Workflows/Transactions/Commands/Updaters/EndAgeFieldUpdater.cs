/*
 * Applies one edited field of a single transaction: the command's field value is converted to a
 * nullable integer and written straight to the transaction's end age. The passed-in updater
 * information is handed back unchanged, and no check against the start age is made here.
 */
using System.Threading.Tasks;

using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Transactions.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;

using JetBrains.Annotations;

namespace FendeVan.Core.Workflows.Transactions.Commands.Updaters
{
    [UsedImplicitly]
    [Bind("EndAge")]
    public class EndAgeFieldUpdater : ITransactionFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public EndAgeFieldUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        #region ITransactionFieldUpdater Members

        public async Task<TransactionUpdaterInformation> Update(UpdateTransactionCommand command, Models.Transaction transactionToUpdate, IFendeVanDbContext dbContext, TransactionUpdaterInformation transactionUpdaterInformation)
        {
            // Only the in-memory entity changes; the database context is not touched.
            transactionToUpdate.EndAge = _updaterValueHelper.GetNullableInt(command.FieldValue);

            return transactionUpdaterInformation;
        }

        #endregion
    }
}
