/*
 * Copies a target death benefit into the Amount of the policy's solve-for-deposit transactions
 * that have the face-amount-specified subtype, through a batch update sent directly to the
 * database. The transaction passed in is left unchanged.
 */
namespace FendeVan.Core.Workflows.Transactions.Commands.Updaters
{
    using System.Linq;
    using Models;
    using Models.Constants;
    using Models.DatabaseContexts;
    using Shared.Infrastructure.Ninject.BindingDefinitions;
    using Shared.Models.DatabaseContexts;
    using Shared.Workflows.Common.Commands.Updaters.Helpers;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using Z.EntityFramework.Plus;
    using Workflows.Transactions.Commands.Information;

    [Bind("TargetDeathBenefit")]
    public class TargetDeathBenefitFieldUpdater : ITransactionFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public TargetDeathBenefitFieldUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<TransactionUpdaterInformation> Update(UpdateTransactionCommand command, Transaction transactionToUpdate,
                    IFendeVanDbContext dbContext, TransactionUpdaterInformation transactionUpdaterInformation)
        {
            // Unlike TargetCashValueFieldUpdater, there is no null check here, so a value the
            // helper returns as null is written as a null Amount on every matching row.
            var amount = _updaterValueHelper.GetNullableDecimal(command.FieldValue);

            // The update executes immediately without SaveChanges and bypasses the change tracker,
            // so tracked copies of these rows keep their previous amount. If the policy has no
            // such row, nothing changes.
            dbContext.Transactions
                .Where(FilterBySolveForDeathBenefitSubTypeExpression(command))
                .Update(ct => new Transaction
                    {
                        Amount = amount
                    });

            return transactionUpdaterInformation;
        }

        private Expression<System.Func<Transaction, bool>> FilterBySolveForDeathBenefitSubTypeExpression(UpdateTransactionCommand command)
        {
            return ct => ct.PolicyId == command.PolicyId
                                && ct.TransactionType == TransactionType.SolveForDeposit
                                && ct.SubType == TransactionSubType.FaceAmountSpecified;
        }
    }
}
