/*
 * Declares one asynchronous contract that takes an UpdatePolicyCommand, the Policy to update and a
 * database context.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Policies.Commands.Information;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Policies.Commands.Updaters
{
    public interface IPolicyFieldUpdater
    {
        /// <summary>
        /// Takes and returns a PolicyUpdaterInformation, so several updaters can be chained, each
        /// passing its result on.
        /// </summary>
        Task<PolicyUpdaterInformation> Update(UpdatePolicyCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext, PolicyUpdaterInformation policyUpdaterInformation);
    }
}
