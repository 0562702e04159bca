/*
 * Applies an update-optional-benefit command to a coverage entity through the given context and
 * returns BaseUpdaterInformation.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Workflows.Common.Information;

namespace FendeVan.Core.Workflows.CovOptions.Commands.Updaters
{
    public interface IOptionalBenefitFieldUpdater
    {
        Task<BaseUpdaterInformation> Update(UpdateOptionalBenefitCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext);
    }
}
