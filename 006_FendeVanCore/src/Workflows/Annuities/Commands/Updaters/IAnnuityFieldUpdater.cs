/*
 * Applies an update-annuity command to a given annuity entity through the supplied database
 * context and returns BaseUpdaterInformation about the update.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Workflows.Common.Information;

namespace FendeVan.Core.Workflows.Annuities.Commands.Updaters {
    public interface IAnnuityFieldUpdater
    {
        Task<BaseUpdaterInformation> Update(UpdateAnnuityCommand command, Core.Models.Annuity annuityToUpdate, IFendeVanDbContext dbContext);
    }
}
