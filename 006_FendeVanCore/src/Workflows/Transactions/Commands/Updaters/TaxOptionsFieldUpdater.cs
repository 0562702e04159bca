/*
 * Applies a tax option choice to every withdrawal transaction of a policy at once. The field value
 * is mapped to a tertiary type, and one set-based database update writes it to each matching row
 * for the command's policy id. A withdrawals refresh is then queued on the returned updater
 * information.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Transactions.Commands.Information;
using FendeVan.Core.Workflows.Withdrawals.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

using JetBrains.Annotations;

using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Transactions.Commands.Updaters
{
    [UsedImplicitly]
    [Bind("TaxOptions")]
    public class TaxOptionsFieldUpdater : ITransactionsFieldUpdater
    {
        #region ITransactionsFieldUpdater Members

        public async Task<TransactionUpdaterInformation> Update(UpdateTransactionsCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext, TransactionUpdaterInformation transactionUpdaterInformation)
        {
            TransactionTertiaryType newTransactionTertiaryType = Parse(command.FieldValue);

            // Entity Framework Plus runs this as one UPDATE statement without loading entities, so
            // entities already tracked by the context keep their old tertiary type in memory. Loan
            // interest rate rows are excluded.
            await dbContext.Transactions
                .Where(ct => ct.PolicyId == command.PolicyId && ct.TransactionType == TransactionType.Withdrawal && ct.SubType != TransactionSubType.LoanInterestRate)
                .UpdateAsync(ct => new Transaction
                {
                    TertiaryType = newTransactionTertiaryType
                });

            transactionUpdaterInformation.HubInformationList.Add(new RefreshWithdrawalsHubInformation());

            return transactionUpdaterInformation;
        }

        #endregion

        private TransactionTertiaryType Parse(string value)
        {
            // Any other text, null included, maps to before tax.
            switch (value)
            {
                case "DistributionBeforeTax": return TransactionTertiaryType.DistributionBeforeTax;
                case "DistributionAfterTax": return TransactionTertiaryType.DistributionAfterTax;
                default: return TransactionTertiaryType.DistributionBeforeTax;
            }
        }
    }
}
