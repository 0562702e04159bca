/*
 * Produces the usage metric for creating a portfolio, tagged with the type NewPortfolio.
 */
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.UsageMetrics
{
    public class NewCaseUsageMetricResolver : BaseUsageMetricResolver
    {

        public NewCaseUsageMetricResolver(object request, ICurrentInformationService currentInformationService, IDateTimeHelper dateTimeHelper) : base(request, currentInformationService, dateTimeHelper)
        {
        }

        public UsageMetric GetUsageMetric(object response)
        {
            var usageMetric = base.GetUsageMetric();
            // The response's PortfolioId replaces whatever the base took from the session or
            // request, even when the response has none. The unboxing cast throws for any value
            // that is neither null nor an int.
            usageMetric.PortfolioId = (int?)RequestHelper.GetResponseValue(response, "PortfolioId");
            usageMetric.UsageMetricTypeNew = "NewPortfolio";

            return usageMetric;
        }
    }
}
