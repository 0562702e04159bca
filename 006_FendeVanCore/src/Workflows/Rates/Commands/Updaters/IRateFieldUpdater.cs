/*
 * Declares an awaitable field update that applies an UpdateRateCommand to one Rate through a
 * supplied database context and returns BaseUpdaterInformation.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Workflows.Common.Information;

namespace FendeVan.Core.Workflows.Rates.Commands.Updaters
{
    public interface IRateFieldUpdater
    {
        Task<BaseUpdaterInformation> Update(UpdateRateCommand command, Rate rateToUpdate, IFendeVanDbContext dbContext);
    }
}
