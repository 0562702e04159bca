/*
 * Copies the command's field value, unconverted, into the participant's middle name. Since the
 * flag starts false, the policy's calculation results are left as they are.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using FendeVan.Core.Workflows.Illustration.Helpers;

namespace FendeVan.Core.Workflows.Insureds.Commands.Updaters
{
    [Bind("MiddleName")]
    public class MiddleNameUpdater : IInsuredFieldUpdater
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        /// <summary>
        /// The constructor sets this to false, so a middle-name change alone does not mark
        /// calculations stale. A derived class could turn it on, since the field is protected and
        /// Update is virtual.
        /// </summary>
        protected bool SetCalcResultAreUpToDate;

        public MiddleNameUpdater(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
            SetCalcResultAreUpToDate = false;
        }

        public virtual async Task<InsuredUpdaterInformation> Update(UpdateInsuredCommand command,
            Core.Models.Insured insuredToUpdate,
            IFendeVanDbContext dbContext,
            InsuredUpdaterInformation insuredUpdaterInformation)

        {
            // The string is assigned as given, so an empty or null value replaces the existing
            // middle name.
            insuredToUpdate.Participant.MiddleName = command.FieldValue;
            
            if (SetCalcResultAreUpToDate)
            {
                insuredToUpdate.Policy = await SetCalcResultsAreUpToDateAsync(insuredToUpdate.Policy, false, dbContext);
            }
            
            return insuredUpdaterInformation;
        }
        
        /// <summary>
        /// Reached only when the flag is on; it resolves the flag helper from the kernel and
        /// returns the updated policy.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy,
            bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            var calcResultsAreUpToDateHelper = _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>();
            return await calcResultsAreUpToDateHelper.SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
