/*
 * Maps the TaxStrategy field onto the policy's TaxStrategy enum.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Policies.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Commands.Updaters
{
    [Bind("TaxStrategy")]
    public class TaxStrategyUpdater : IPolicyFieldUpdater
    {
        public async Task<PolicyUpdaterInformation> Update(UpdatePolicyCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext, PolicyUpdaterInformation policyUpdaterInformation)
        {
            // Accepts either the exact member name, compared case-sensitively, or its digit text.
            // "Before" or "1" gives Before, and "After" or "2" gives After; anything else leaves
            // TaxStrategy unchanged.
            if (command.FieldValue == TaxStrategy.Before.ToString() || command.FieldValue == "1")
            {
                policyToUpdate.TaxStrategy = TaxStrategy.Before;
            }
            else if (command.FieldValue == TaxStrategy.After.ToString() || command.FieldValue == "2")
            {
                policyToUpdate.TaxStrategy = TaxStrategy.After;
            }

            return policyUpdaterInformation;
        }
    }
}
