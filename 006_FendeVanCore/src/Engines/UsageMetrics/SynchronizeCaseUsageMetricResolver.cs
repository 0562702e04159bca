/*
 * Produces the usage metric for synchronizing a portfolio by setting the response's portfolio id
 * on top of the shared base fields. No usage metric type is set here, unlike the new and save
 * resolvers.
 */
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Extensions;

namespace FendeVan.Core.Engines.UsageMetrics
{
    public class SynchronizeCaseUsageMetricResolver : BaseUsageMetricResolver
    {

        public SynchronizeCaseUsageMetricResolver(object request, ICurrentInformationService currentInformationService, IDateTimeHelper dateTimeHelper) : base(request, currentInformationService, dateTimeHelper)
        {
        }

        public UsageMetric GetUsageMetric(object response)
        {
            var usageMetric = base.GetUsageMetric();
            usageMetric.PortfolioId = (int?)RequestHelper.GetResponseValue(response, "PortfolioId");

            // Only the synchronous method re-reads the agent and rewrites its roles and id. The
            // asynchronous method keeps the values the base set.
            var agent = currentInformationService.GetCurrentAgentSync();
            usageMetric.AgentRole = agent.Roles.Select(r => r.Name)
                .ToArray()
                .ToSeparatedString();
            usageMetric.AgentId = agent.AgentId;

            return usageMetric;
        }

        public async Task<UsageMetric> GetUsageMetricAsync(object response)
        {
            var usageMetric = base.GetUsageMetric();        
            // Overwrites the base portfolio id even with null. The cast throws for a boxed
            // non-int.
            usageMetric.PortfolioId = (int?)RequestHelper.GetResponseValue(response, "PortfolioId");
            return usageMetric;
        }
    }
}
