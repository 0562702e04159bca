/*
 * Marks a method for timing under a chosen metric type. GetInterceptors attaches TimingInterceptor
 * only when the UsageMetricsEnabled app setting reads true.
 */
using FendeVan.Core.Engines.UsageMetrics.Constants;
using ShortBus;
using System;
using System.Configuration;

namespace FendeVan.Core.Infrastructure.Interceptors
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class TimingAttribute : RequestInterceptAttribute
    {
        public readonly UsageMetricType MetricType;

        public TimingAttribute(UsageMetricType metricType)
        {
            MetricType = metricType;
        }

        public override Type[] GetInterceptors()
        {
            // A missing setting converts to false; a value other than true or false throws
            // FormatException.
            if (Convert.ToBoolean(ConfigurationManager.AppSettings["UsageMetricsEnabled"]))
            {
                return new[] { typeof(TimingInterceptor) };
            }

            return new Type[0];
        }
    }
}
