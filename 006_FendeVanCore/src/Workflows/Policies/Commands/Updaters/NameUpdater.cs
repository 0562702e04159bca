/*
 * Handles Name changes that the update handler resolves by the binding name, writing the new value
 * onto the tracked policy.
 */
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Policies.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Policies.Commands.Updaters
{
    [Bind(nameof(Policy.Name))]
    public class NameUpdater : IPolicyFieldUpdater
    {
        public async Task<PolicyUpdaterInformation> Update(
            UpdatePolicyCommand command,
            Policy policyToUpdate,
            IFendeVanDbContext dbContext,
            PolicyUpdaterInformation policyUpdaterInformation)
        {
            // A blank or whitespace-only name is ignored without an error and the old name stays.
            // The handler still saves and sends a notification carrying the submitted value.
            if (string.IsNullOrWhiteSpace(command.FieldValue))
            {
                return policyUpdaterInformation;
            }

            policyToUpdate.Name = command.FieldValue;

            return policyUpdaterInformation;
        }
    }
}
