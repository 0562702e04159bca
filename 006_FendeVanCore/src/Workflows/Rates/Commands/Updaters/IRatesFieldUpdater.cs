/*
 * Declares an awaitable field update that applies an UpdateRatesCommand to a Policy through a
 * supplied database context and returns BaseUpdaterInformation.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Workflows.Common.Information;

namespace FendeVan.Core.Workflows.Rates.Commands.Updaters
{
    public interface IRatesFieldUpdater
    {
        Task<BaseUpdaterInformation> Update(UpdateRatesCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext);
    }
}
