/*
 * Writes one NewPortfolio usage metric row after an intercepted call returns and saves it straight
 * away through a context from the factory. The row records only the current agent, the server
 * machine name and the current time.
 */
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using Ninject.Extensions.Interception;

namespace FendeVan.Core.Infrastructure.Interceptors
{
    public class NewPortfolioInterceptor : AsyncInterceptor, IUsageMetricInterceptor
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IDateTimeHelper _dateTimeHelper;

        public NewPortfolioInterceptor(IFendeVanDbContextFactory dbContextFactory,
            ICurrentInformationService currentInformationService,
            IDateTimeHelper dateTimeHelper)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _dateTimeHelper = dateTimeHelper;
        }

        /// <summary>
        /// The response is never read, so this works whatever the intercepted method returns.
        /// </summary>
        protected override void AfterInvoke(IInvocation invocation, object response)
        {
            var context = _dbContextFactory.Get();
            var currentAgent = this._currentInformationService.GetCurrentAgentSync();

            // Only the name form of the type is set here; the integer UsageMetricType field keeps
            // its default.
            context.UsageMetrics.Add(new UsageMetric
            {
                UsageMetricTypeNew = nameof(Engines.UsageMetrics.Constants.UsageMetricType.NewPortfolio),
                AgentId = currentAgent.AgentId,
                HostName = this._currentInformationService.GetServerMachineName(),
                Date = this._dateTimeHelper.GetNow()
            });

            context.SaveChanges();
        }
    }
}
