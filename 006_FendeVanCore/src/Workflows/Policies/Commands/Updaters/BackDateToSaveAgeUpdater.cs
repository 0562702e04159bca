/*
 * Handles the BackDateToSaveAge switch by storing the converted flag in AllowBackDating. Turning
 * it off also clears the policy's EffectiveDate, so a date set through
 * BackDateToSaveAgeEffectiveDateUpdater does not outlive the switch. No notification rule is
 * added.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Policies.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Commands.Updaters
{
    [Bind("BackDateToSaveAge")]
    public class BackDateToSaveAgeUpdater : IPolicyFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public BackDateToSaveAgeUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<PolicyUpdaterInformation> Update(UpdatePolicyCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext, PolicyUpdaterInformation policyUpdaterInformation)
        {
            policyToUpdate.AllowBackDating = _updaterValueHelper.GetBool(command.FieldValue);

            // Switching back-dating on leaves any existing EffectiveDate untouched; only false
            // resets it to null.
            if (!policyToUpdate.AllowBackDating)
            {
                policyToUpdate.EffectiveDate = null;
            }

            return policyUpdaterInformation;
        }
    }
}
