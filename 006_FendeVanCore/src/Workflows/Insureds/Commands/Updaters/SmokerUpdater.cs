/*
 * Records tobacco use from a boolean command value and resets the underwriting class to Standard.
 * It then flags the policy's calculation results as stale unless SetCalcResultAreUpToDate is
 * turned off. No adjustment rules are run.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;

namespace FendeVan.Core.Workflows.Insureds.Commands.Updaters
{
    [Bind("Smoker")]
    public class SmokerUpdater : IInsuredFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;
        private readonly IFendeVanKernel _fendeVanKernel;

        protected bool SetCalcResultAreUpToDate;

        public SmokerUpdater(IUpdaterValueHelper updaterValueHelper, IFendeVanKernel fendeVanKernel)
        {
            _updaterValueHelper = updaterValueHelper;
            _fendeVanKernel = fendeVanKernel;

            SetCalcResultAreUpToDate = true;
        }

        public virtual async Task<InsuredUpdaterInformation> Update(UpdateInsuredCommand command, Insured insuredToUpdate,
            IFendeVanDbContext dbContext,
            InsuredUpdaterInformation insuredUpdaterInformation)
        {
            // GetBool turns the raw field text into the flag. The reset on the next line happens
            // whether the value is true or false, so any previously chosen class is dropped on
            // every change.
            insuredToUpdate.TobaccoUse = _updaterValueHelper.GetBool(command.FieldValue);
            insuredToUpdate.UwClass = UnderwritingClassType.Standard;

            if (SetCalcResultAreUpToDate)
            {
                insuredToUpdate.Policy = await SetCalcResultsAreUpToDateAsync(insuredToUpdate.Policy, false, dbContext);
            }

            return insuredUpdaterInformation;
        }

        /// <summary>
        /// Resolves the helper from the kernel per call; Update stores the returned policy back on
        /// the insured.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
