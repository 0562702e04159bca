/*
 * Switches the insured's risk ratings on or off from a boolean command value. Turning them off
 * resets the permanent and temporary ratings to the product configuration's insured defaults. It
 * also flags the policy's calculation results as stale, unless SetCalcResultAreUpToDate is turned
 * off. Turning them on only records the flag, and the shared information is returned without new
 * rules or messages.
 */
using System.Threading.Tasks;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;

namespace FendeVan.Core.Workflows.Insureds.Commands.Updaters
{
    [Bind("IncludeRiskRatings")]
    public class IncludeRiskRatingsUpdater : IInsuredFieldUpdater
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IUpdaterValueHelper _updaterValueHelper;
        private readonly IFendeVanKernel _fendeVanKernel;

        protected bool SetCalcResultAreUpToDate;

        public IncludeRiskRatingsUpdater(ICurrentInformationService currentInformationService,
            IUpdaterValueHelper updaterValueHelper, IFendeVanKernel fendeVanKernel)
        {
            _currentInformationService = currentInformationService;
            _updaterValueHelper = updaterValueHelper;
            _fendeVanKernel = fendeVanKernel;

            SetCalcResultAreUpToDate = true;
        }

        public virtual async Task<InsuredUpdaterInformation> Update(UpdateInsuredCommand command, Insured insuredToUpdate,
            IFendeVanDbContext dbContext,
            InsuredUpdaterInformation insuredUpdaterInformation)
        {
            insuredToUpdate.InsuredHasRating = _updaterValueHelper.GetBool(command.FieldValue);
            // When ratings are included the method returns at once, so existing rating values are
            // kept and the policy flag is not changed on this path.
            if (insuredToUpdate.InsuredHasRating)
            {
                return insuredUpdaterInformation;
            }

            // All four rating fields are overwritten together from the current product's insured
            // configuration, so rating values entered earlier are lost when ratings are switched
            // off.
            var insuredConfiguration = _currentInformationService.GetPolicyProductConfiguration().InsuredConfiguration;
            insuredToUpdate.PermTableRating = insuredConfiguration.PermTableRating;
            insuredToUpdate.PermFlatExtra = insuredConfiguration.PermFlatExtra;
            insuredToUpdate.TempFlatExtra = insuredConfiguration.TempFlatExtra;
            insuredToUpdate.TempFlatExtraDuration = insuredConfiguration.TempFlatExtraDuration;

            if (SetCalcResultAreUpToDate)
            {
                insuredToUpdate.Policy = await SetCalcResultsAreUpToDateAsync(insuredToUpdate.Policy, false, dbContext);
            }

            return insuredUpdaterInformation;
        }

        /// <summary>
        /// Resolves the helper from the kernel per call and returns its policy, which Update stores
        /// back on the insured.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
