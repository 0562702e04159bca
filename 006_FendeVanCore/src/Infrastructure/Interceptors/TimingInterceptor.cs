/*
 * Times a ShortBus request handler and stores the duration as a usage metric. BeforeInvoke or
 * BeforeInvokeAsync starts the instance stopwatch. The matching After method stops it and has
 * TimingUsageMetricResolver build a row from the request and the stopwatch. It stamps that row
 * with the type from the TimingAttribute that attached this interceptor, saves it and resets the
 * stopwatch.
 */
using FendeVan.Core.Engines.UsageMetrics;
using FendeVan.Core.Engines.UsageMetrics.Constants;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using ShortBus;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;

namespace FendeVan.Core.Infrastructure.Interceptors
{
    public class TimingInterceptor : RequestInterceptor
    {
        private readonly Stopwatch _stopwatch;
        private readonly IFendeVanDbContextFactory _fendeVanDbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IDateTimeHelper _dateTimeHelper;

        public TimingInterceptor(IFendeVanDbContextFactory fendeVanDbContextFactory,
            ICurrentInformationService currentInformationService,
            IDateTimeHelper dateTimeHelper)
        {
            _stopwatch = new Stopwatch();
            _currentInformationService = currentInformationService;
            _fendeVanDbContextFactory = fendeVanDbContextFactory;
            _dateTimeHelper = dateTimeHelper;
        }

        private UsageMetric GetUsageMetric(object request)
        {
            var usageMetric = new TimingUsageMetricResolver(request, _currentInformationService, _dateTimeHelper)
                .GetUsageMetric(_stopwatch);
            // Requires this interceptor to have been attached by a TimingAttribute; any other
            // attribute makes the cast throw InvalidCastException.
            usageMetric.UsageMetricType = (int)((TimingAttribute)RequestInterceptAttribute).MetricType;
            // Keeps a name the resolver already set; otherwise a nonzero type gives its enum
            // member name and zero gives N/A.
            if (string.IsNullOrEmpty(usageMetric.UsageMetricTypeNew))
            {
                usageMetric.UsageMetricTypeNew = usageMetric.UsageMetricType != 0 ? ((UsageMetricType)usageMetric.UsageMetricType).ToString() : "N/A";
            }
            return usageMetric;
        }

        public override void AfterInvoke(MethodInfo requestHandler, object request, Type requestType, object responseData)
        {
            // Stopped before the row is built so the save is not counted in the measured time.
            _stopwatch.Stop();

            var usageMetric = GetUsageMetric(request);
            var context = _fendeVanDbContextFactory.Get();
            context.UsageMetrics.Add(usageMetric);
            context.SaveChanges();

            // Resets to zero so the next Start times only the next request.
            _stopwatch.Reset();
        }

        public override void BeforeInvoke(MethodInfo requestHandler, object request, Type requestType)
        {
            _stopwatch.Start();
        }

        public override async Task AfterInvokeAsync(MethodInfo requestHandler, object request, Type requestType, object responseData)
        {
            _stopwatch.Stop();

            var usageMetric = GetUsageMetric(request);
            var context = _fendeVanDbContextFactory.Get();
            context.UsageMetrics.Add(usageMetric);
            await context.SaveChangesAsync(true);

            _stopwatch.Reset();
        }

        /// <summary>
        /// Contains no await, so the returned task is already complete once the stopwatch has
        /// started.
        /// </summary>
        public async override Task BeforeInvokeAsync(MethodInfo requestHandler, object request, Type requestType)
        {
            _stopwatch.Start();
        }
    }
}
