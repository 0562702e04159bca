/*
 * Translates the text of the PremiumFrequency field into the policy's PaymentMode, which is stored
 * as the integer value of the PaymentMode enum.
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
    [Bind("PremiumFrequency")]
    public class PremiumFrequencyUpdater : IPolicyFieldUpdater
    {
        public async Task<PolicyUpdaterInformation> Update(UpdatePolicyCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext, PolicyUpdaterInformation policyUpdaterInformation)
        {
            // Matching is case-insensitive through the invariant culture: "Monthly" maps to
            // PaymentMode.Monthly and "YEARLY" maps to PaymentMode.Annually. Any other text falls
            // through the switch and leaves PaymentMode unchanged.
            switch (command.FieldValue.ToLower(CultureInfo.InvariantCulture))
            {
                case "monthly":
                    policyToUpdate.PaymentMode = (int)PaymentMode.Monthly;
                    break;
                case "yearly":
                    policyToUpdate.PaymentMode = (int)PaymentMode.Annually;
                    break;
            }

            return policyUpdaterInformation;
        }
    }
}
