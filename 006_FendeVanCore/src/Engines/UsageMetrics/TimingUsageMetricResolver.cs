/*
 * Produces a usage metric from the base resolver and sets its value to a stopwatch's elapsed time.
 */
using System.Diagnostics;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.UsageMetrics
{
    public class TimingUsageMetricResolver : BaseUsageMetricResolver
    {
        public TimingUsageMetricResolver(object request, ICurrentInformationService currentInformationService, IDateTimeHelper dateTimeHelper)
            : base(request, currentInformationService, dateTimeHelper)
        {
        }

        public UsageMetric GetUsageMetric(Stopwatch stopWatch)
        {
            var usageMetric = base.GetUsageMetric();
            // Whole elapsed milliseconds as text; for example, 1234.7 ms elapsed is stored as
            // "1234".
            usageMetric.MetricValue = stopWatch.ElapsedMilliseconds.ToString();
            return usageMetric;
        }
    }
}
