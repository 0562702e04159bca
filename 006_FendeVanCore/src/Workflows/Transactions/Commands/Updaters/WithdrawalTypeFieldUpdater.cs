/*
 * Changes one transaction's withdrawal subtype from a numeric field value and sets its solve type
 * to match. Subtypes that the extension checks flag as a withdrawal or loan level maximum get a
 * zero amount and solve by amount. Any other subtype clears the solve type. A withdrawals refresh
 * is queued in every case.
 */
using System.Threading.Tasks;

using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Transactions.Commands.Information;
using FendeVan.Core.Workflows.Transactions.Extensions;
using FendeVan.Core.Workflows.Withdrawals.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

using JetBrains.Annotations;

namespace FendeVan.Core.Workflows.Transactions.Commands.Updaters
{
    [UsedImplicitly]
    [Bind("WithdrawalType")]
    public class WithdrawalTypeFieldUpdater : ITransactionFieldUpdater
    {
        #region ITransactionFieldUpdater Members

        public async Task<TransactionUpdaterInformation> Update(UpdateTransactionCommand command, Models.Transaction transactionToUpdate, IFendeVanDbContext dbContext, TransactionUpdaterInformation transactionUpdaterInformation)
        {
            // int.Parse throws on text that is not an integer, and the enum cast accepts numbers
            // that have no defined member.
            transactionToUpdate.SubType = (TransactionSubType) int.Parse(command.FieldValue);

            if (transactionToUpdate.IsWithdrawalLevelMaximum() || transactionToUpdate.IsLoanLevelMaximum())
            {
                transactionToUpdate.Amount = 0;
                transactionToUpdate.SolveType = CaseTxnSolveType.Amount;
            }
            else
            {
                transactionToUpdate.SolveType = null;
            }

            transactionUpdaterInformation.HubInformationList.Add(new RefreshWithdrawalsHubInformation());

            return transactionUpdaterInformation;
        }

        #endregion
    }
}
