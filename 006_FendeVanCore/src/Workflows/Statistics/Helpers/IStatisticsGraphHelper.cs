/*
 * Declares an awaitable graph query that takes a database context, a StatisticsFilter and a
 * culture. displayOption defaults to null, the default value for a string.
 */
using System.Globalization;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Statistics.Queries;

namespace FendeVan.Core.Workflows.Statistics.Helpers
{
    public interface IStatisticsGraphHelper
    {
        Task<GenerateGraphQueryResponse> GetGraph(IFendeVanDbContext dbContext,
            StatisticsFilter filterEntity, CultureInfo culture, string displayOption = default);
    }

}
