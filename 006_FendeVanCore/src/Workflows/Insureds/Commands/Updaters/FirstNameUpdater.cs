/*
 * Writes a new first name onto the insured's participant. It then runs any rules already queued in
 * the shared rule set together with the first-name rule, and appends the resulting messages.
 * Afterwards the rule set is cleared, and unless SetCalcResultAreUpToDate is turned off the
 * policy's calculation results are flagged as stale.
 */
using System.Threading.Tasks;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Insureds.Commands.Updaters
{
    [Bind("FirstName")]
    public class FirstNameUpdater : IInsuredFieldUpdater
    {
        private readonly IAdjustmentHelper _adjustmentHelper;
        private readonly IFendeVanKernel _fendeVanKernel;

        /// <summary>
        /// True by default; a subclass may clear it to leave the calculation-results flag alone.
        /// </summary>
        protected bool SetCalcResultAreUpToDate;

        public FirstNameUpdater(IAdjustmentHelper adjustmentHelper, IFendeVanKernel fendeVanKernel)
        {
            _adjustmentHelper = adjustmentHelper;
            _fendeVanKernel = fendeVanKernel;

            SetCalcResultAreUpToDate = true;
        }

        public virtual async Task<InsuredUpdaterInformation> Update(UpdateInsuredCommand command, Insured insuredToUpdate,
            IFendeVanDbContext dbContext,
            InsuredUpdaterInformation insuredUpdaterInformation)
        {
            insuredToUpdate.Participant.FirstName = command.FieldValue;
            insuredUpdaterInformation.NotificationRuleSet.Add("Insured_FirstName");
            // Rule names left in the set by earlier updaters run here as well as the first-name
            // rule.
            insuredUpdaterInformation.NotificationMessages.AddRange(await _adjustmentHelper.AdjustEntityAsync(insuredToUpdate, EntityType.Insured, insuredUpdaterInformation.NotificationRuleSet.ToArray()));
            // Emptied so the names just run are not carried on to a later updater that shares this
            // information.
            insuredUpdaterInformation.NotificationRuleSet.Clear();

            if (SetCalcResultAreUpToDate)
            {
                insuredToUpdate.Policy = await SetCalcResultsAreUpToDateAsync(insuredToUpdate.Policy, false, dbContext);
            }

            return insuredUpdaterInformation;
        }

        /// <summary>
        /// Protected virtual, so a subclass can replace how the stale flag is set; the base
        /// resolves the helper from the kernel on each call.
        /// </summary>
        protected virtual async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
