/*
 * Updater resolved under the name CommissionSummary. It sets the report's CommissionSummary flag
 * and, whether that flag becomes true or false, resets CommissionOverride from the default
 * transaction of the illustration-override, commission-override type.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Transactions.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Reports.Commands.Updaters
{
    [Bind("CommissionSummary")]
    public class CommissionSummaryUpdater : IReportFieldUpdater
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public CommissionSummaryUpdater(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task Update(UpdateReportCommand command, Report reportToUpdate, IFendeVanDbContext dbContext)
        {
            reportToUpdate.CommissionSummary = command.FieldValue.ToString().ToLower() == "true";
            var transaction = _fendeVanKernel.Get<IDefaultTransactionHelper>().GetDefaultTransaction(TransactionType.IllustrationOverride,
                    TransactionSubType.ComissionOverride);
            // No default transaction gives 0; otherwise the amount is cast to int, which drops any
            // fraction, so 87.9 would become 87.
            reportToUpdate.CommissionOverride = transaction == null ? 0 : (int)transaction.Amount;
        }
    }
}
