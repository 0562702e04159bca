/*
 * Turns the plus premium of the coverage's policy on or off from a boolean field value, handing
 * creation or removal to the plus premium helper.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.PlusPremiums.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
    [Bind("HasPlusPremium")]
    public class PlusPremiumUpdater : ICoverageFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;
        private readonly IFendeVanKernel _fendeVanKernel;


        public PlusPremiumUpdater(IUpdaterValueHelper updaterValueHelper,IFendeVanKernel fendeVanKernel)
        {
            _updaterValueHelper = updaterValueHelper;
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            var hasPlusPremium = _updaterValueHelper.GetBool(command.FieldValue);
            // The helper is resolved from the kernel on each call, while the value helper comes
            // through the constructor.
            var plusPremiumHelper = _fendeVanKernel.Get<IPlusPremiumHelper>();

            // The work is per policy, not per coverage: PolicyId and the context are the only
            // values passed. No existence check is made here in either branch, so a true value
            // always calls CreatePlusPremium.
            if (hasPlusPremium)
                await plusPremiumHelper.CreatePlusPremium(coverageToUpdate.PolicyId, dbContext);
            else
                await plusPremiumHelper.DeletePlusPremium(coverageToUpdate.PolicyId, dbContext);

            return new CoverageUpdaterInformation();
        }
    }
}
