/*
 * Declares one asynchronous contract that takes an UpdateInsuredCommand, the Insured to update and
 * a database context.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Insureds.Commands.Updaters
{
    public interface IInsuredFieldUpdater
    {
        /// <summary>
        /// Takes and returns an InsuredUpdaterInformation, so each call's result can feed the next.
        /// </summary>
        Task<InsuredUpdaterInformation> Update(UpdateInsuredCommand command, Insured insuredToUpdate, IFendeVanDbContext dbContext, InsuredUpdaterInformation insuredUpdaterInformation);
    }
}
