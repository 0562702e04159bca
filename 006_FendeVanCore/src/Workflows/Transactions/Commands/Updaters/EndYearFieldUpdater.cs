/*
 * Parses the field value into the transaction's end year and registers the "Payments_ToYearLimit"
 * notification rule on the returned updater information.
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

    [Bind("EndYear")]
    public class EndYearFieldUpdater : ITransactionFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public EndYearFieldUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<TransactionUpdaterInformation> Update(UpdateTransactionCommand command, Transaction transactionToUpdate,
                    IFendeVanDbContext dbContext, TransactionUpdaterInformation transactionUpdaterInformation)
        {
            // The helper's nullable parser can yield null, so the end year may be cleared. Unlike
            // StartYearFieldUpdater, no comparison with StartYear is made here.
            transactionToUpdate.EndYear = _updaterValueHelper.GetNullableInt(command.FieldValue);
            // The rule is added on every call, whatever year was parsed.
            transactionUpdaterInformation.NotificationRuleSet.Add("Payments_ToYearLimit");

            return transactionUpdaterInformation;
        }
    }
}
