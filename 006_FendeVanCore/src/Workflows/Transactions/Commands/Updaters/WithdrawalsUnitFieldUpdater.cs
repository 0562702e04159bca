/*
 * Switches every withdrawal transaction of a loaded policy to a new unit of age or year, and has
 * each one recalculated for that unit. The field value is parsed into the unit, each withdrawal in
 * the policy's transaction collection is changed in memory, and a withdrawals refresh is queued on
 * the returned updater information. The database context is not used; the entities are only
 * changed in memory here.
 */
using System.Linq;
using System.Threading.Tasks;

using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Transactions.Commands.Helpers;
using FendeVan.Core.Workflows.Transactions.Commands.Information;
using FendeVan.Core.Workflows.Withdrawals.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

using JetBrains.Annotations;

namespace FendeVan.Core.Workflows.Transactions.Commands.Updaters
{
    [UsedImplicitly]
    [Bind("WithdrawalsUnit")]
    public class WithdrawalsUnitFieldUpdater : ITransactionsFieldUpdater
    {
        #region Constructors and Destructors

        public WithdrawalsUnitFieldUpdater(ICalculateByWithdrawalUnitHelper calculateByWithdrawalUnitHelper)
        {
            _calculateByWithdrawalUnitHelper = calculateByWithdrawalUnitHelper;
        }

        private readonly ICalculateByWithdrawalUnitHelper _calculateByWithdrawalUnitHelper;

        #endregion

        #region ITransactionsFieldUpdater Members

        public async Task<TransactionUpdaterInformation> Update(UpdateTransactionsCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext, TransactionUpdaterInformation transactionUpdaterInformation)
        {
            TransactionUnit newTransactionUnit = Parse(command.FieldValue);

            // ToList takes a snapshot of the filtered withdrawals before the loop changes them.
            foreach (Transaction transaction in policyToUpdate.Transactions.Where(ct => ct.TransactionType == TransactionType.Withdrawal).ToList())
            {
                transaction.Unit = newTransactionUnit;
                // This runs after the unit is set, so the helper works from the new unit.
                _calculateByWithdrawalUnitHelper.CalculateByWithdrawalUnit(transaction, policyToUpdate);
            }

            transactionUpdaterInformation.HubInformationList.Add(new RefreshWithdrawalsHubInformation());

            return transactionUpdaterInformation;
        }

        #endregion

        private TransactionUnit Parse(string value)
        {
            // Unrecognised or null text falls back to Year.
            switch (value)
            {
                case "Age": return TransactionUnit.Age;
                case "Year": return TransactionUnit.Year;
                default:     return TransactionUnit.Year;
            }
        }
    }
}
