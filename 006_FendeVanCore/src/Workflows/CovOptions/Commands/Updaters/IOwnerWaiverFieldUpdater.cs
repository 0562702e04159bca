/*
 * Applies an update-owner-waiver command to a coverage entity through the given context and
 * returns BaseUpdaterInformation.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Workflows.Common.Information;

namespace FendeVan.Core.Workflows.CovOptions.Commands.Updaters
{
    public interface IOwnerWaiverFieldUpdater
    {
        Task<BaseUpdaterInformation> Update(UpdateOwnerWaiverCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext);
    }
}
