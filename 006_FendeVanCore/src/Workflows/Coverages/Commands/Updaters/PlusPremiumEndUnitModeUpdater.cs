/*
 * Sets the end unit mode of the policy's PlusPremium transaction from the submitted coverage field
 * value.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
    [Bind("PlusPremiumEndUnitMode")]
    public class PlusPremiumEndUnitModeUpdater : ICoverageFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public PlusPremiumEndUnitModeUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<Information.CoverageUpdaterInformation> Update(UpdateCoverageCommand command,
            Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            // The transaction is loaded from dbContext by policy id rather than taken from
            // coverageToUpdate, and FirstAsync throws when the policy has no PlusPremium
            // transaction.
            var plusPremiumTxn = await dbContext.Transactions.FirstAsync(t => t.PolicyId == coverageToUpdate.PolicyId && t.TransactionType == TransactionType.PlusPremium);
            // A cast to an enum accepts any integer, so the number from the value helper is stored
            // as is.
            plusPremiumTxn.EndUnitMode = (EndUnitMode?)_updaterValueHelper.GetInt(command.FieldValue);

            // Empty updater information is returned, so no notifications or hub entries follow
            // this edit.
            return new CoverageUpdaterInformation();
        }
    }
}
