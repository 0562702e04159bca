/*
 * Writes usage metric rows after a ShortBus request handler finishes, one pass per type listed on
 * the UsageMetricAttribute that attached it. For each type a resolver is built from the request,
 * the current information service and the time helper, and is given the handler's response.
 * Single-row resolvers return one metric or null, which is stamped with the type and given a name
 * if it lacks one. The warning and adjustment resolvers return collections of rows that are
 * stamped and added straight away. All rows go into one context and are written by a single save
 * at the end, and the async path mirrors the sync one.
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
using System.Reflection;
using System.Threading.Tasks;

namespace FendeVan.Core.Infrastructure.Interceptors
{
    public class UsageMetricInterceptor : RequestInterceptor
    {
        private readonly IFendeVanDbContextFactory _fendeVanDbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IDateTimeHelper _dateTimeHelper;

        public UsageMetricInterceptor(IFendeVanDbContextFactory fendeVanDbContextFactory,
            ICurrentInformationService currentInformationService,
            IDateTimeHelper dateTimeHelper)
        {
            _currentInformationService = currentInformationService;
            _fendeVanDbContextFactory = fendeVanDbContextFactory;
            _dateTimeHelper = dateTimeHelper;
        }

        /// <summary>
        /// Nothing is timed or prepared before the call, so this method does all its work from the
        /// request and the handler's response.
        /// </summary>
        public override void AfterInvoke(MethodInfo requestHandler, object request, Type requestType, object responseData)
        {
            var dbContext = _fendeVanDbContextFactory.Get();
            // Requires attachment through UsageMetricAttribute; any other attribute makes this
            // cast throw InvalidCastException.
            var usageMetricAttribute = (UsageMetricAttribute)RequestInterceptAttribute;

            // A type listed twice is resolved twice and gives two rows.
            foreach (var usageMetricType in usageMetricAttribute.metricType)
            {
                // Cleared on every pass so a row from an earlier type is never added again for
                // this one.
                UsageMetric usageMetric = null;
                switch (usageMetricType)
                {
                    case UsageMetricType.ChangeProduct:
                        usageMetric = new ChangeProductUsageMetricResolver(request, this._currentInformationService, this._dateTimeHelper)
                            .GetUsageMetric(responseData);
                        break;
                    case UsageMetricType.NewCase:
                        usageMetric = new NewCaseUsageMetricResolver(request, this._currentInformationService, this._dateTimeHelper)
                            .GetUsageMetric(responseData);
                        break;
                    case UsageMetricType.CaseSave:
                        usageMetric = new SaveCaseUsageMetricResolver(request, this._currentInformationService, this._dateTimeHelper)
                            .GetUsageMetric(responseData);
                        break;
                    // Both sync directions share one resolver; the two are told apart only by the
                    // integer type stamped below.
                    case UsageMetricType.SynchronizeCaseToClient:
                    case UsageMetricType.SynchronizeCaseToServer:
                        usageMetric = new SynchronizeCaseUsageMetricResolver(request, this._currentInformationService, this._dateTimeHelper)
                            .GetUsageMetric(responseData);
                        break;
                    // The resolver returns many rows, and each gets the integer type here. These
                    // rows skip the name fallback below, so their name is whatever the resolver
                    // set.
                    case UsageMetricType.WarningMessage:
                        var warningUsageMetricResolver =
                            new WarningMessageUsageMetricResolver(request, this._currentInformationService, this._dateTimeHelper);
                        foreach (var um in warningUsageMetricResolver.GetUsageMetric(responseData))
                        {
                            um.UsageMetricType = (int)usageMetricType;
                            dbContext.UsageMetrics.Add(um);
                        }
                        break;
                    case UsageMetricType.AdjustementMessage:
                        var adjustmentUsageMetricResolver = 
                            new AdjustementMessageUsageMetricResolver(request, this._currentInformationService, this._dateTimeHelper);
                        foreach (var um in adjustmentUsageMetricResolver.GetUsageMetric(responseData))
                        {
                            um.UsageMetricType = (int)usageMetricType;
                            dbContext.UsageMetrics.Add(um);
                        }
                        break;
                    default:
                        // Any type not handled in the switch throws here, before the save at the
                        // end, so rows added for earlier types in the same attribute are not saved
                        // by this call.
                        throw new Exception("Unhandled usage metric type");
                }

                // A null result adds no row. The message cases leave usageMetric null, and the
                // type checks also keep them out of this step.
                if (usageMetric != null && usageMetricType != UsageMetricType.WarningMessage && usageMetricType != UsageMetricType.AdjustementMessage)
                {
                    usageMetric.UsageMetricType = (int)usageMetricType;
                    if (string.IsNullOrEmpty(usageMetric.UsageMetricTypeNew))
                    {
                        // Only when the resolver left the name empty does this fall back to the
                        // enum member name, or to N/A when the integer is zero.
                        usageMetric.UsageMetricTypeNew = usageMetric.UsageMetricType != 0 ? ((UsageMetricType)usageMetric.UsageMetricType).ToString() : "N/A";
                    }
                    dbContext.UsageMetrics.Add(usageMetric);
                }
            }
            // One save covers every row from the loop, and it still runs when the attribute lists
            // no types.
            dbContext.SaveChanges();
        }

        /// <summary>
        /// Left empty: this interceptor measures nothing, so there is nothing to start before the
        /// handler runs.
        /// </summary>
        public override void BeforeInvoke(MethodInfo requestHandler, object request, Type requestType)
        {
        }

        /// <summary>
        /// ChangeProduct and NewCase still use the sync resolvers; CaseSave, both sync directions
        /// and the two message types await async variants.
        /// </summary>
        public async override Task AfterInvokeAsync(MethodInfo requestHandler, object request, Type requestType, object responseData)
        {
            var dbContext = _fendeVanDbContextFactory.Get();
            var usageMetricAttribute = (UsageMetricAttribute)RequestInterceptAttribute;

            foreach (var usageMetricType in usageMetricAttribute.metricType)
            {
                UsageMetric usageMetric = null;
                switch (usageMetricType)
                {
                    case UsageMetricType.ChangeProduct:
                        usageMetric = new ChangeProductUsageMetricResolver(request, this._currentInformationService, this._dateTimeHelper)
                            .GetUsageMetric(responseData);
                        break;
                    case UsageMetricType.NewCase:
                        usageMetric = new NewCaseUsageMetricResolver(request, this._currentInformationService, this._dateTimeHelper)
                            .GetUsageMetric(responseData);
                        break;
                    case UsageMetricType.CaseSave:
                        usageMetric = await new SaveCaseUsageMetricResolver(request, this._currentInformationService, this._dateTimeHelper)
                            .GetUsageMetricAsync(responseData);
                        break;
                    case UsageMetricType.SynchronizeCaseToClient:
                    case UsageMetricType.SynchronizeCaseToServer:
                        usageMetric = await new SynchronizeCaseUsageMetricResolver(request, this._currentInformationService, this._dateTimeHelper)
                            .GetUsageMetricAsync(responseData);
                        break;
                    case UsageMetricType.WarningMessage:
                        var warningUsageMetricResolver =
                            new WarningMessageUsageMetricResolver(request, this._currentInformationService, this._dateTimeHelper);
                        foreach (var um in await warningUsageMetricResolver.GetUsageMetricAsync(responseData))
                        {
                            um.UsageMetricType = (int)usageMetricType;
                            dbContext.UsageMetrics.Add(um);
                        }
                        break;
                    case UsageMetricType.AdjustementMessage:
                        var adjustmentUsageMetricResolver =
                            new AdjustementMessageUsageMetricResolver(request, this._currentInformationService, this._dateTimeHelper);
                        foreach (var um in await adjustmentUsageMetricResolver.GetUsageMetricAsync(responseData))
                        {
                            um.UsageMetricType = (int)usageMetricType;
                            dbContext.UsageMetrics.Add(um);
                        }
                        break;
                    default:
                        // As on the sync path, an unhandled type throws before the save, so no row
                        // from this call is written.
                        throw new Exception("Unhandled usage metric type");
                }

                if (usageMetric != null && usageMetricType != UsageMetricType.WarningMessage && usageMetricType != UsageMetricType.AdjustementMessage)
                {
                    usageMetric.UsageMetricType = (int)usageMetricType;
                    if (string.IsNullOrEmpty(usageMetric.UsageMetricTypeNew))
                    {
                        usageMetric.UsageMetricTypeNew = usageMetric.UsageMetricType != 0 ? ((UsageMetricType)usageMetric.UsageMetricType).ToString() : "N/A";
                    }
                    dbContext.UsageMetrics.Add(usageMetric);
                }
            }
            await dbContext.SaveChangesAsync(true);
        }

        /// <summary>
        /// Contains no await and returns a completed task at once.
        /// </summary>
        public async override Task BeforeInvokeAsync(MethodInfo requestHandler, object request, Type requestType)
        {
        }
    }
}
