using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using ShortBus;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
    /// <summary>
    /// Coverage field updater interface
    /// </summary>
    public interface ICoverageFieldUpdater
    {
        /// <summary>
        /// Update fields
        /// </summary>
        /// <param name="command"></param>
        /// <param name="coverageToUpdate"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Task<CoverageUpdaterInformation> Update(
            UpdateCoverageCommand command,
            Coverage coverageToUpdate,
            IFendeVanDbContext dbContext);
    }
}
