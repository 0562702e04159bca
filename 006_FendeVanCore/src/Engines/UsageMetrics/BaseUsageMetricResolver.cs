/*
 * Builds the common part of a usage metric from the request parameters, the current session and
 * the current time. Derived resolvers pass the request and services through the constructor and
 * call GetUsageMetric to get a filled record. They then overwrite or add fields from their own
 * response.
 */
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using System;
using System.Linq;
using FendeVan.Shared.Infrastructure.Extensions;

namespace FendeVan.Core.Engines.UsageMetrics
{
    public class BaseUsageMetricResolver
    {
        protected readonly object request;
        protected readonly ICurrentInformationService currentInformationService;
        private readonly IDateTimeHelper _dateTimeHelper;

        public BaseUsageMetricResolver(object request, ICurrentInformationService currentInformationService, IDateTimeHelper dateTimeHelper)
        {
            this.request = request;
            this.currentInformationService = currentInformationService;
            _dateTimeHelper = dateTimeHelper;
        }

        /// <summary>
        /// Each call reads the request and services again and returns a new UsageMetric. PolicyId
        /// and PortfolioId are converted with Convert.ToInt32, which throws on a non-numeric value.
        /// A session PortfolioId wins over the request parameter. For example, a null session
        /// portfolio with a parameter of "42" gives 42, and if neither is present the result is
        /// null.
        /// </summary>
        protected virtual UsageMetric GetUsageMetric()
        {
            var paramUsageMetric = RequestHelper.GetUsageMetricParams(request);
            var portfolioId = currentInformationService.GetPortfolioId();

            // The agent must be non-null and have Roles, or building the record throws.
            var agent = currentInformationService.GetCurrentAgentSync();

            var usageMetric = new UsageMetric()
            {
                AgentId = agent.AgentId,
                PolicyId = paramUsageMetric.ContainsKey("PolicyId") ? Convert.ToInt32(paramUsageMetric["PolicyId"]) : (int?)null,
                PortfolioId = portfolioId ?? (paramUsageMetric.ContainsKey("PortfolioId") ? Convert.ToInt32(paramUsageMetric["PortfolioId"]) : (int?)null),


                Date = _dateTimeHelper.GetNow(),
                HostName = currentInformationService.GetServerMachineName(),
                AgentCode = currentInformationService.GetAgentCode(),
                AgentRole = agent.Roles.Select(r => r.Name).ToArray().ToSeparatedString(),
                ProductCode = currentInformationService.GetProductCode()


    };


            return usageMetric;
        }
    }
}
