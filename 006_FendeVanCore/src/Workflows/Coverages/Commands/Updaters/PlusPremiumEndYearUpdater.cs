/*
 * Sets the end year of the policy's PlusPremium transaction. It uses the submitted value, or, when
 * the value helper yields null, the last illustration year available for PlusPremium transaction
 * products.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.PolicyProducts.Managers.Transactions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
    [Bind("PlusPremiumEndYear")]
    public class PlusPremiumEndYearUpdater : ICoverageFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;
        private readonly ITransactionProductManager _transactionProductManager;

        public PlusPremiumEndYearUpdater(
            IUpdaterValueHelper updaterValueHelper,
            ITransactionProductManager transactionProductManager)
        {
            _updaterValueHelper = updaterValueHelper;
            _transactionProductManager = transactionProductManager;
        }

        public async Task<Information.CoverageUpdaterInformation> Update(UpdateCoverageCommand command,
            Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            // The transaction is loaded from dbContext by policy id, and FirstAsync throws if the
            // policy has no PlusPremium transaction.
            var plusPremiumTxn = await dbContext.Transactions.FirstAsync(t => t.PolicyId == coverageToUpdate.PolicyId && t.TransactionType == TransactionType.PlusPremium);

            // The first available PlusPremium product supplies the fallback year. It is fetched
            // before the value is read, so First throws on an empty product list even when a year
            // was submitted.
            var illustrationData = _transactionProductManager.GetAllAvailableTransactionProducts(TransactionType.PlusPremium).First();
            // For example, "15" stores 15, while a value that GetNullableInt maps to null stores
            // IllusTxnLastYearAvailable.
            plusPremiumTxn.EndYear = _updaterValueHelper.GetNullableInt(command.FieldValue) ?? illustrationData.IllusTxnLastYearAvailable;

            return new CoverageUpdaterInformation();
        }
    }
}
