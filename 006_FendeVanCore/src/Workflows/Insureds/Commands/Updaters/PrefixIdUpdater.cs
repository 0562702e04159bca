/*
 * Sets the participant's prefix id from the command's field value, parsed as a nullable integer.
 * With the flag starting false, the policy's calculation results stay untouched.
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
    [Bind("PrefixId")]
    public class PrefixIdUpdater : IInsuredFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;
        private readonly IFendeVanKernel _fendeVanKernel;
        /// <summary>
        /// The constructor sets this to false. A derived class can turn it on, since Update is
        /// virtual and the field is protected.
        /// </summary>
        protected bool SetCalcResultAreUpToDate;

        public PrefixIdUpdater(IUpdaterValueHelper updaterValueHelper,
            IFendeVanKernel fendeVanKernel)
        {
            _updaterValueHelper = updaterValueHelper;
            _fendeVanKernel = fendeVanKernel;
            SetCalcResultAreUpToDate = false;
        }

        public virtual async Task<InsuredUpdaterInformation> Update(UpdateInsuredCommand command, 
            Core.Models.Insured insuredToUpdate,
            IFendeVanDbContext dbContext,
            InsuredUpdaterInformation insuredUpdaterInformation)

        {
            // Whatever GetNullableInt returns, including null, overwrites the previous prefix id.
            insuredToUpdate.Participant.PrefixId = _updaterValueHelper.GetNullableInt(command.FieldValue);
            
            if (SetCalcResultAreUpToDate)
            {
                insuredToUpdate.Policy = await SetCalcResultsAreUpToDateAsync(insuredToUpdate.Policy, false, dbContext);
            }
            
            return insuredUpdaterInformation;
        }
        
        /// <summary>
        /// Resolves the flag helper from the kernel when called and returns the policy it produces,
        /// which Update stores on the insured.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy,
            bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            var calcResultsAreUpToDateHelper = _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>();
            return await calcResultsAreUpToDateHelper.SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
