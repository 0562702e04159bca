/*
 * Declares the date and culture helpers for statistics; the quick-filter code defaults to 0, and
 * the returned date can be null.
 */
using System;
using System.Globalization;

namespace FendeVan.Core.Workflows.Statistics.Helpers
{
    public interface IStatisticsDateHelper
    {
        DateTime? GetDateFromQuickFilter(int commandDateQuickFilter = 0);
        CultureInfo GetWorkingCulture();
    }

}
