/*
 * Produces the usage metric for saving a portfolio, typed SavePortfolio, with the portfolio id
 * taken from the response. After the base fills the shared fields, the agent's role list and id
 * are read again and written over the base values. The asynchronous path fetches that agent with
 * the awaitable service call. The base part it calls still uses the synchronous lookup.
 */
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.UsageMetrics
{
    public class SaveCaseUsageMetricResolver : BaseUsageMetricResolver
    {

        public SaveCaseUsageMetricResolver(object request, ICurrentInformationService currentInformationService, IDateTimeHelper dateTimeHelper) : base(request, currentInformationService, dateTimeHelper)
        {
        }

        public UsageMetric GetUsageMetric(object response)
        {
            var usageMetric = base.GetUsageMetric();
            // This overwrites the session or request portfolio id, including with null. A boxed
            // value other than an int throws on this cast.
            usageMetric.PortfolioId = (int?)RequestHelper.GetResponseValue(response, "PortfolioId");

            // The agent is looked up a second time after the base did so. The values written here
            // therefore come from this later lookup.
            var agent = currentInformationService.GetCurrentAgentSync();
            usageMetric.AgentRole = agent.Roles.Select(r => r.Name)
                .ToArray()
                .ToSeparatedString();
            usageMetric.AgentId = agent.AgentId;
            usageMetric.UsageMetricTypeNew = "SavePortfolio";
            return usageMetric;
        }

        public async Task<UsageMetric> GetUsageMetricAsync(object response)
        {
            var usageMetric = base.GetUsageMetric();
            usageMetric.PortfolioId = (int?)RequestHelper.GetResponseValue(response, "PortfolioId");

      
            // Only this agent lookup is awaited.
            var agent = await currentInformationService.GetCurrentAgent();
            usageMetric.AgentRole = agent.Roles.Select(r => r.Name)
                .ToArray()
                .ToSeparatedString();
            usageMetric.AgentId = agent.AgentId;

            usageMetric.UsageMetricTypeNew = "SavePortfolio";
            return usageMetric;
        }
    }
}
