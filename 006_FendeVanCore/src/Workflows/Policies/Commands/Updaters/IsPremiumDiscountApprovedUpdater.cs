/*
 * Stores the IsPremiumDiscountApproved field on the policy as a boolean converted by
 * IUpdaterValueHelper, and returns the updater information without adding any notification rules.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Policies.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Commands.Updaters
{
    [Bind("IsPremiumDiscountApproved")]
    public class IsPremiumDiscountApprovedUpdater : IPolicyFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public IsPremiumDiscountApprovedUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<PolicyUpdaterInformation> Update(UpdatePolicyCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext, PolicyUpdaterInformation policyUpdaterInformation)
        {
            // Unlike PremiumDiscountUpdater, granting or withdrawing approval does not queue the
            // premium discount minimum and maximum rules; only a change to the discount amount
            // itself does.
            policyToUpdate.IsPremiumDiscountApproved = _updaterValueHelper.GetBool(command.FieldValue);

            return policyUpdaterInformation;
        }
    }
}
