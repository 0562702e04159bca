using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Connect;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Extensions.Common;

namespace FendeVan.Core.Workflows.Reports.Commands.Updaters
{
    /// <summary>
    /// Applies an update command to a report through the caller's context.
    /// </summary>
    public interface IReportFieldUpdater
    {
        Task Update(UpdateReportCommand command, Report reportToUpdate, IFendeVanDbContext dbContext);
    }
}
