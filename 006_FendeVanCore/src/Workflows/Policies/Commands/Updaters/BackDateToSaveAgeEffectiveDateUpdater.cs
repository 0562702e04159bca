/*
 * Handles the BackDateToSaveAgeEffectiveDate field. The incoming text is converted to a nullable
 * date and written to the policy's EffectiveDate, and the PlanDetails_BackDateToSaveAge
 * notification rule is added to the returned updater information.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Policies.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Commands.Updaters
{
    [Bind("BackDateToSaveAgeEffectiveDate")]
    public class BackDateToSaveAgeEffectiveDateUpdater : IPolicyFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public BackDateToSaveAgeEffectiveDateUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<PolicyUpdaterInformation> Update(UpdatePolicyCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext, PolicyUpdaterInformation policyUpdaterInformation)
        {
            // The date is stored whatever AllowBackDating holds; BackDateToSaveAgeUpdater is what
            // clears it when back-dating is switched off.
            policyToUpdate.EffectiveDate = _updaterValueHelper.GetNullableDateTime(command.FieldValue);

            policyUpdaterInformation.NotificationRuleSet.Add("PlanDetails_BackDateToSaveAge");

            return policyUpdaterInformation;
        }
    }
}
