/*
 * Stores the PremiumDiscount field as a nullable decimal, and adds the
 * AdjustPremiumDiscountPercentageMaximum and AdjustPremiumDiscountPercentageMinimum notification
 * rules to the returned updater information.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Policies.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Commands.Updaters
{
    [Bind("PremiumDiscount")]
    public class PremiumDiscountUpdater : IPolicyFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public PremiumDiscountUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<PolicyUpdaterInformation> Update(UpdatePolicyCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext, PolicyUpdaterInformation policyUpdaterInformation)
        {
            // A value that converts to null clears the discount; both rules are still added in
            // that case.
            policyToUpdate.PremiumDiscount = _updaterValueHelper.GetNullableDecimal(command.FieldValue);

            // Both bounds are queued together on every change, whichever one the new value might
            // affect.
            policyUpdaterInformation.NotificationRuleSet.Add("AdjustPremiumDiscountPercentageMaximum");
            policyUpdaterInformation.NotificationRuleSet.Add("AdjustPremiumDiscountPercentageMinimum");

            return policyUpdaterInformation;
        }
    }
}
