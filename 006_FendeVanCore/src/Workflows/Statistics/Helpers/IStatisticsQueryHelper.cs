/*
 * Declares a generic, blocking statistics query that takes a database context, a filter, a query
 * string and a display option, and returns a List of the caller's type T. The coverage type is
 * optional and defaults to null.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Statistics.Helpers
{
    public interface IStatisticsQueryHelper
    {
        List<T> QueryDatabase<T>(IFendeVanDbContext dbContext, StatisticsFilter filterEntity,
            string query, string displayOption, CoverageType? coverageType = null);
    }
}
