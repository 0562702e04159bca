/*
 * Writes the OverridePolicyFeeAmount field into the policy's PolicyFeeAmount as a non-nullable
 * decimal.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Policies.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Commands.Updaters
{
    [Bind("OverridePolicyFeeAmount")]
    public class OverridePolicyFeeAmountUpdater : IPolicyFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public OverridePolicyFeeAmountUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<PolicyUpdaterInformation> Update(UpdatePolicyCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext, PolicyUpdaterInformation policyUpdaterInformation)
        {
            // OverridePolicyFee is not checked, so the amount is stored even when the override
            // flag is off. OverridePolicyFeeUpdater is the one that resets the amount, to 0 or to
            // the product default, when the flag changes.
            policyToUpdate.PolicyFeeAmount = _updaterValueHelper.GetDecimal(command.FieldValue);

            return policyUpdaterInformation;
        }
    }
}
