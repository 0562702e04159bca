using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Commands.Helpers
{
    /// <summary>
    /// PostUpdateCoverageCommand Helper interface
    /// </summary>
    public interface IPostUpdateCoverageCommandHelper
    {
        /// <summary>
        /// Handle Task
        /// </summary>
        /// <param name="dbContext"></param>
        /// <param name="coverageToUpdate"></param>
        /// <param name="command"></param>
        /// <param name="baseInformation"></param>
        /// <returns></returns>
        Task Execute(
            IFendeVanDbContext dbContext,
            Coverage coverageToUpdate, 
            UpdateCoverageCommand command, 
            CoverageUpdaterInformation baseInformation);
    }
}
