/*
 * Declares an awaitable field update that applies an UpdateReportCommand to one Report through a
 * supplied database context.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Reports.Commands.Updaters
{
    public interface IReportFieldUpdater
    {
        Task Update(UpdateReportCommand command, Report reportToUpdate, IFendeVanDbContext dbContext);
    }
}
