/*
 * Sets the insured's BasedOnSpouseAge flag from the command's field value. Because the flag
 * defaults to true, it also marks the policy's calculation results as out of date.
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
    [Bind(nameof(Core.Models.Insured.BasedOnSpouseAge))]
    public class BasedOnSpouseAgeUpdater : IInsuredFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;
        private readonly IFendeVanKernel _fendeVanKernel;
        /// <summary>
        /// The constructor sets this to true. Since it is protected, a derived class can set it to
        /// false to leave the policy's calculation state alone.
        /// </summary>
        protected bool SetCalcResultAreUpToDate;

        public BasedOnSpouseAgeUpdater(IUpdaterValueHelper updaterValueHelper, IFendeVanKernel fendeVanKernel)
        {
            _updaterValueHelper = updaterValueHelper;
            _fendeVanKernel = fendeVanKernel;
            SetCalcResultAreUpToDate = true;
        }

        public async Task<InsuredUpdaterInformation> Update(UpdateInsuredCommand command, 
            Core.Models.Insured insuredToUpdate,
            IFendeVanDbContext dbContext,
            InsuredUpdaterInformation insuredUpdaterInformation)

        {
            // The command's value is converted by the value helper's GetBool before it is
            // assigned.
            insuredToUpdate.BasedOnSpouseAge = _updaterValueHelper.GetBool(command.FieldValue);
            
            if (SetCalcResultAreUpToDate)
            {
                // The helper returns the policy it updated, and that instance replaces the
                // insured's policy reference.
                insuredToUpdate.Policy = await SetCalcResultsAreUpToDateAsync(insuredToUpdate.Policy, false, dbContext);
            }
            
            return insuredUpdaterInformation;
        }
        
        /// <summary>
        /// Resolves the flag helper from the kernel at call time instead of holding it in a field.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy,
            bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            var calcResultsAreUpToDateHelper = _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>();
            return await calcResultsAreUpToDateHelper.SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
