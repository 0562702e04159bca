/*
 * Maps the text of the DeathBenefitOption field onto the policy's DeathBenefitOption enum.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Policies.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Globalization;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Commands.Updaters
{
    [Bind("DeathBenefitOption")]
    public class DeathBenefitOptionUpdater : IPolicyFieldUpdater
    {
        public async Task<PolicyUpdaterInformation> Update(UpdatePolicyCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext, PolicyUpdaterInformation policyUpdaterInformation)
        {
            // The text is lower-cased with the invariant culture, so "Increasing" and "INCREASING"
            // both match. Any other text leaves the current option as it was, because no other
            // value is mapped.
            if (command.FieldValue.ToLower(CultureInfo.InvariantCulture) == "increasing")
            {
                policyToUpdate.DeathBenefitOption = DeathBenefitOption.Increasing;
            }

            return policyUpdaterInformation;
        }
    }
}
