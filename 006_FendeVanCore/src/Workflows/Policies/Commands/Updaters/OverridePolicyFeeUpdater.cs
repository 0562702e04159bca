/*
 * Applies the OverridePolicyFee flag and keeps PolicyFeeAmount in step with it. Switching the
 * override on loads the product's default policy fee, and switching it off sets the fee to zero.
 * The default comes from ICurrentInformationService, which must report current information before
 * its product configuration is read.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Policies.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Commands.Updaters
{
    [Bind("OverridePolicyFee")]
    public class OverridePolicyFeeUpdater : IPolicyFieldUpdater
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public OverridePolicyFeeUpdater(ICurrentInformationService currentInformationService, IUpdaterValueHelper updaterValueHelper)
        {
            _currentInformationService = currentInformationService;
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<PolicyUpdaterInformation> Update(UpdatePolicyCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext, PolicyUpdaterInformation policyUpdaterInformation)
        {
            policyToUpdate.OverridePolicyFee = _updaterValueHelper.GetBool(command.FieldValue);

            if (policyToUpdate.OverridePolicyFee)
            {
                // When there is no current information, the flag is still set to true, but the fee
                // keeps whatever amount it already had.
                if (_currentInformationService.HasCurrentInformation())
                {
                    var productConfiguration = _currentInformationService.GetPolicyProductConfiguration();

                    policyToUpdate.PolicyFeeAmount = productConfiguration.DefaultValuesConfiguration.DefaultPolicyFee;
                }
            }
            else
            {
                // With the override off, the fee is forced to zero, replacing any amount entered
                // through OverridePolicyFeeAmountUpdater.
                policyToUpdate.PolicyFeeAmount = 0M;
            }

            return policyUpdaterInformation;
        }
    }
}
