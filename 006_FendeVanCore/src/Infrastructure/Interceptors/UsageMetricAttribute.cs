/*
 * Marks a method to record one or more usage metric types after it runs. GetInterceptors attaches
 * UsageMetricInterceptor only when UsageMetricsEnabled reads true.
 */
using System;
using System.Configuration;
using ShortBus; 
using FendeVan.Core.Engines.UsageMetrics.Constants;

namespace FendeVan.Core.Infrastructure.Interceptors
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class UsageMetricAttribute : RequestInterceptAttribute
    {
        /// <summary>
        /// Types are handled in the listed order; listing none gives an empty array and so no rows.
        /// </summary>
        public readonly UsageMetricType[] metricType;

        public UsageMetricAttribute(params UsageMetricType[] metricType)
        {
            this.metricType = metricType;
        }

        public override Type[] GetInterceptors()
        {
            if (Convert.ToBoolean(ConfigurationManager.AppSettings["UsageMetricsEnabled"]))
            {
                return new Type[1] { typeof(UsageMetricInterceptor) };
            }

            return new Type[0];
        }
    }
}
