/*
 * Writes the command's value as the insured participant's last name, with no parsing or
 * adjustment. It then flags the policy's calculation results as stale unless
 * SetCalcResultAreUpToDate is turned off.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Insureds.Commands.Updaters
{
    [Bind("LastName")]
    public class LastNameUpdater : IInsuredFieldUpdater
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        /// <summary>
        /// Set true in the constructor; a subclass can clear it to keep the policy flag unchanged.
        /// </summary>
        protected bool SetCalcResultAreUpToDate;

        public LastNameUpdater(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;

            SetCalcResultAreUpToDate = true;
        }

        public virtual async Task<InsuredUpdaterInformation> Update(UpdateInsuredCommand command, Insured insuredToUpdate,
            IFendeVanDbContext dbContext,
            InsuredUpdaterInformation insuredUpdaterInformation)
        {
            insuredToUpdate.Participant.LastName = command.FieldValue;

            if (SetCalcResultAreUpToDate)
            {
                insuredToUpdate.Policy = await SetCalcResultsAreUpToDateAsync(insuredToUpdate.Policy, false, dbContext);
            }

            return insuredUpdaterInformation;
        }

        /// <summary>
        /// Protected so subclasses can call it; it resolves the helper from the kernel on each call
        /// and returns the policy the helper gives back.
        /// </summary>
        protected async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
