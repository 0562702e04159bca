/*
 * Writes the MarginalTaxRate field to the policy as a nullable decimal, and adds the
 * MarginalTaxRate notification rule to the returned updater information.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Policies.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Commands.Updaters
{
    [Bind("MarginalTaxRate")]
    public class MarginalTaxRateUpdater : IPolicyFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public MarginalTaxRateUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<PolicyUpdaterInformation> Update(UpdatePolicyCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext, PolicyUpdaterInformation policyUpdaterInformation)
        {
            // The nullable conversion lets the rate be cleared as well as set; the notification
            // rule is added in both cases.
            policyToUpdate.MarginalTaxRate = _updaterValueHelper.GetNullableDecimal(command.FieldValue);

            policyUpdaterInformation.NotificationRuleSet.Add("MarginalTaxRate");

            return policyUpdaterInformation;
        }
    }
}
