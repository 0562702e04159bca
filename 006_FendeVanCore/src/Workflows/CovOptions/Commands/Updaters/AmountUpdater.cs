/*
 * Handles an optional benefit amount change. It looks up the CovOption transaction for the
 * coverage that the command targets and sets its amount from the command's field value. It then
 * returns the optional benefit adjustment rules as the notification rule set. The change is made
 * on an entity the context already tracks, and this class does not save it.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Adjustment.Rules;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using FendeVan.Shared.Workflows.Common.Information;

namespace FendeVan.Core.Workflows.CovOptions.Commands.Updaters
{
    /// <summary>
    /// Registered under the binding name "Amount".
    /// </summary>
    [Bind("Amount")]
    public class AmountUpdater : IOptionalBenefitFieldUpdater
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public AmountUpdater(IFendeVanKernel fendeVanKernel,
            IUpdaterValueHelper updaterValueHelper)
        {
            _fendeVanKernel = fendeVanKernel;
            _updaterValueHelper = updaterValueHelper;
        }

        /// <summary>
        /// command.EntityId is matched against the transaction's CoverageId. FirstAsync throws if
        /// that coverage has no CovOption transaction.
        /// </summary>
        public virtual async Task<BaseUpdaterInformation> Update(UpdateOptionalBenefitCommand command,
            Coverage coverageToUpdate,
            IFendeVanDbContext dbContext
        )
        {
            //update amount.
            var optionalBenefitCoverageTransaction = await dbContext.Transactions
                .FirstAsync(c => c.CoverageId == command.EntityId &&
                                 c.TransactionType == Models.Constants.TransactionType.CovOption);
            // GetDecimal turns the command's field value into the decimal amount.
            optionalBenefitCoverageTransaction.Amount = _updaterValueHelper.GetDecimal(command.FieldValue);

            var adjustmentRulesProvider = _fendeVanKernel.TryGet<IAdjustmentRulesProvider>();
            var rulesList = adjustmentRulesProvider.GetOptionalBenefitAdjustmentRules();
            // These rules go back to the caller as the notifications to apply after the update.
            return new BaseUpdaterInformation
            {
                NotificationRuleSet = rulesList.ToList()
            };
        }
    }
}
