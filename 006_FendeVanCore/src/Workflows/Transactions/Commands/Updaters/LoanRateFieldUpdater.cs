/*
 * Handles an edit keyed as loan interest rate for one transaction by converting the command's
 * field value to a nullable decimal. A parsed value is stored in the transaction's Amount. When no
 * value results, Amount is left as it was, and a withdrawals refresh entry carrying the
 * transaction's case id is queued on the returned updater information instead.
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
    [Bind("LoanInterestRate")]
    public class LoanRateFieldUpdater : ITransactionFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public LoanRateFieldUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        #region ITransactionFieldUpdater Members

        public async Task<TransactionUpdaterInformation> Update(UpdateTransactionCommand command, Models.Transaction transactionToUpdate, IFendeVanDbContext dbContext, TransactionUpdaterInformation transactionUpdaterInformation)
        {
            decimal? newAmount = _updaterValueHelper.GetNullableDecimal(command.FieldValue);

            // Exactly one branch runs: a refresh is queued only when the conversion gives null.
            if (newAmount.HasValue)
            {
                transactionToUpdate.Amount = newAmount;
            }
            else
            {
                transactionUpdaterInformation.HubInformationList.Add(new RefreshWithdrawalsHubInformation {CaseTransactionId = transactionToUpdate.CaseTransactionId});
            }

            return transactionUpdaterInformation;
        }

        #endregion
    }
}
