/*
 * Parses the command value as a decimal into the insured's permanent flat extra. It then flags the
 * policy's calculation results as stale unless SetCalcResultAreUpToDate is turned off. It also
 * queues a rule name in the shared rule set but runs no adjustment itself.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;

namespace FendeVan.Core.Workflows.Insureds.Commands.Updaters
{
    [Bind("PermanentRatingAmount")]
    public class PermanentRatingAmountUpdater : IInsuredFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;
        private readonly IFendeVanKernel _fendeVanKernel;

        protected bool SetCalcResultAreUpToDate;

        public PermanentRatingAmountUpdater(IUpdaterValueHelper updaterValueHelper, IFendeVanKernel fendeVanKernel)
        {
            _updaterValueHelper = updaterValueHelper;
            _fendeVanKernel = fendeVanKernel;

            SetCalcResultAreUpToDate = true;
        }

        public virtual async Task<InsuredUpdaterInformation> Update(UpdateInsuredCommand command, Insured insuredToUpdate,
            IFendeVanDbContext dbContext,
            InsuredUpdaterInformation insuredUpdaterInformation)
        {
            // Only queued: no adjustment runs in this class, so the name travels back to the
            // caller in the returned information.
            insuredUpdaterInformation.NotificationRuleSet.Add("Insured_PermanentRatingAmount");

            // The value goes to PermFlatExtra, not PermTableRating, which
            // PermanentRatingPourcUpdater sets from an integer.
            insuredToUpdate.PermFlatExtra = _updaterValueHelper.GetDecimal(command.FieldValue);

            if (SetCalcResultAreUpToDate)
            {
                insuredToUpdate.Policy = await SetCalcResultsAreUpToDateAsync(insuredToUpdate.Policy, false, dbContext);
            }

            return insuredUpdaterInformation;
        }

        /// <summary>
        /// Resolves the helper from the kernel per call and returns the policy it gives back.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
