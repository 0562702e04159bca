/*
 * Moves the policy's solve-for-deposit target to a single year by writing the parsed year into
 * both StartYear and EndYear of those transactions with a database batch update.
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
    using Shared.Workflows.Common.Commands.Updaters.Helpers;
    using Z.EntityFramework.Plus;
    using Workflows.Transactions.Commands.Information;

    [Bind("TargetYear")]
    public class TargetYearFieldUpdater : ITransactionFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public TargetYearFieldUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<TransactionUpdaterInformation> Update(UpdateTransactionCommand command, Transaction transactionToUpdate,
                    IFendeVanDbContext dbContext, TransactionUpdaterInformation transactionUpdaterInformation)
        {
            var year = _updaterValueHelper.GetNullableInt(command.FieldValue);

            // The filter ignores subtype, so cash-value and death-benefit solve rows are updated
            // alike. A null year clears both columns, and nothing changes when the policy has no
            // such rows.
            dbContext.Transactions
                .Where(FilterBySolveForDepositTypeExpression(command))
                .Update(ct => new Transaction
                {
                    StartYear = year,
                    EndYear = year
                });

            return transactionUpdaterInformation;
        }

        private Expression<System.Func<Transaction, bool>> FilterBySolveForDepositTypeExpression(UpdateTransactionCommand command)
        {
            // The command is captured in the expression, and its PolicyId is read when the query
            // is translated.
            return ct => ct.PolicyId == command.PolicyId && ct.TransactionType == TransactionType.SolveForDeposit;
        }
    }
}
