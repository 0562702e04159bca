/*
 * Records a product change as a usage metric. The new product code becomes the value and the old
 * one becomes the additional value; both are read from the response by name.
 */
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;



namespace FendeVan.Core.Engines.UsageMetrics
{
    public class ChangeProductUsageMetricResolver : BaseUsageMetricResolver
    {
 
        public ChangeProductUsageMetricResolver(object request, ICurrentInformationService currentInformationService, IDateTimeHelper dateTimeHelper) : base(request, currentInformationService, dateTimeHelper)
        {
        }

        public UsageMetric GetUsageMetric(object response)
        {
            var usageMetric = base.GetUsageMetric();

            // If either code is null, the base metric is returned with neither value set, so a
            // half-filled change is never recorded.
            if (RequestHelper.GetResponseValue(response, "NewProductCode") == null || RequestHelper.GetResponseValue(response, "OldProductCode") == null)
                return usageMetric;

            usageMetric.MetricValue = RequestHelper.GetResponseValue(response, "NewProductCode").ToString();
            usageMetric.AdditionalMetricValue = RequestHelper.GetResponseValue(response, "OldProductCode").ToString();

            return usageMetric;
        }
    }
}
