/*
 * Writes a target cash value to the policy's solve-for-deposit transactions of the cash-value
 * subtype, not to the transaction being edited. The write is a Z.EntityFramework.Plus batch update
 * sent straight to the database. A value the helper cannot turn into a number only triggers a
 * payments refresh.
 */
namespace FendeVan.Core.Workflows.Transactions.Commands.Updaters
{
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using Models;
    using Models.Constants;
    using Models.DatabaseContexts;
    using Shared.Infrastructure.Ninject.BindingDefinitions;
    using Shared.Models.DatabaseContexts;
    using Z.EntityFramework.Plus;
    using Shared.Workflows.Common.Commands.Updaters.Helpers;
    using Workflows.Transactions.Commands.Information;

    [Bind("TargetCashValue")]
    public class TargetCashValueFieldUpdater : ITransactionFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public TargetCashValueFieldUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<TransactionUpdaterInformation> Update(UpdateTransactionCommand command, Transaction transactionToUpdate,
                    IFendeVanDbContext dbContext, TransactionUpdaterInformation transactionUpdaterInformation)
        {
            var amount = _updaterValueHelper.GetNullableDecimal(command.FieldValue);
            // Only a parsed amount is written; a null result leaves the stored amounts as they
            // are.
            if (amount.HasValue)
            {
                // The batch update runs at once without SaveChanges and does not touch entities
                // already tracked by dbContext, which keep their old Amount.
                dbContext.Transactions
                    .Where(FilterBySolveForCashValueSubTypeExpression(command))
                    .Update(ct => new Transaction
                    {
                        Amount = amount
                    });
            }
            else
            {
                transactionUpdaterInformation.HubInformationList.Add(new Payments.Commands.Information.RefreshPaymentsHubInformation());
            }

            return transactionUpdaterInformation;
        }

        /// <summary>
        /// Built as an expression tree so it translates to SQL. It matches every such row for the
        /// policy, so zero or several rows are equally accepted.
        /// </summary>
        private Expression<System.Func<Transaction, bool>> FilterBySolveForCashValueSubTypeExpression(UpdateTransactionCommand command)
        {
            return ct => ct.PolicyId == command.PolicyId
                                && ct.TransactionType == TransactionType.SolveForDeposit
                                && ct.SubType == TransactionSubType.SolveForCashValue;
        }
    }
}
