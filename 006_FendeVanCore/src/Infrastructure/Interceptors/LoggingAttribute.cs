/*
 * Opts request handler methods into request logging, but only when configuration turns it on.
 */
using System;
using System.Configuration;
using ShortBus;

namespace FendeVan.Core.Infrastructure.Interceptors
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class LoggingAttribute : RequestInterceptAttribute
    {
        public override Type[] GetInterceptors()
        {
            // A missing LogCoreRequests setting reads as null and converts to false, giving no
            // interceptors; a non-boolean value throws.
            return Convert.ToBoolean(ConfigurationManager.AppSettings["LogCoreRequests"]) ? new [] {typeof (LoggingInterceptor)} : new Type[0];
        }
    }
}
