/*
 * Measures how long an intercepted illustration run takes and stores it as a RunCalcTime usage
 * metric. BeforeInvoke starts an instance stopwatch, and AfterInvoke stops it and writes one row
 * with the elapsed milliseconds, the policy id and the current agent. It then saves the row and
 * resets the stopwatch. The two hooks must pair up on the same instance, because the stopwatch is
 * the only state they share.
 */
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Illustration.Common;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using Ninject.Extensions.Interception;
using System.Diagnostics;

namespace FendeVan.Core.Infrastructure.Interceptors
{
    public class RunCalcTimeInterceptor : AsyncInterceptor, IUsageMetricInterceptor
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly Stopwatch _stopwatch;

        public RunCalcTimeInterceptor(IFendeVanDbContextFactory dbContextFactory,
            ICurrentInformationService currentInformationService,
            IDateTimeHelper dateTimeHelper)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _dateTimeHelper = dateTimeHelper;
            _stopwatch = new Stopwatch();
        }

        protected override void BeforeInvoke(IInvocation invocation)
        {
            _stopwatch.Start();
        }

        protected override void AfterInvoke(IInvocation invocation, object response)
        {
            // Stopped first so the recorded time covers the call and not the metric write.
            _stopwatch.Stop();

            var context = _dbContextFactory.Get();
            // Assumes the intercepted method's first argument is a RunIllustrationInformation;
            // otherwise this cast throws.
            var illustrationInformation = (RunIllustrationInformation)invocation.Request.Arguments[0];
            var currentAgent = this._currentInformationService.GetCurrentAgentSync();

            context.UsageMetrics.Add(new UsageMetric
            {
                UsageMetricType = (int)Engines.UsageMetrics.Constants.UsageMetricType.RunCalcTime,
                UsageMetricTypeNew = nameof(Engines.UsageMetrics.Constants.UsageMetricType.RunCalcTime),
                MetricValue = _stopwatch.ElapsedMilliseconds.ToString(),
                PolicyId = illustrationInformation.PolicyId,
                AgentId = currentAgent.AgentId,
                HostName = this._currentInformationService.GetServerMachineName(),
                Date = this._dateTimeHelper.GetNow()
            });

            context.SaveChanges(true);

            // Returns the elapsed time to zero; without it the next Start would resume, so runs of
            // 120 ms and then 80 ms would store 120 and 200.
            _stopwatch.Reset();
        }
    }
}
