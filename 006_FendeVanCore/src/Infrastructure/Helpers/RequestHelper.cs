using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace FendeVan.Core.Infrastructure.Helpers
{
    /// <summary>
    /// Reads the values a request or a response carries, by property name.
    /// </summary>
    public static class RequestHelper
    {
        /// <summary>
        /// The request's public properties and their values, by name (what the logging interceptor
        /// writes out).
        /// </summary>
        public static Dictionary<string, object> GetParams(object request)
        {
            if (request == null)
            {
                return new Dictionary<string, object>();
            }
            return request.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(property => property.CanRead && property.GetIndexParameters().Length == 0)
                .ToDictionary(property => property.Name, property => property.GetValue(request));
        }

        /// <summary>
        /// The request's values a usage metric reads (PolicyId, PortfolioId...), by name; those
        /// without a value are left out.
        /// </summary>
        public static Dictionary<string, object> GetUsageMetricParams(object request)
        {
            return GetParams(request).Where(param => param.Value != null).ToDictionary(param => param.Key, param => param.Value);
        }

        /// <summary>
        /// The value of the response's property of that name; null when the response is null or has
        /// no such property.
        /// </summary>
        public static object GetResponseValue(object response, string name)
        {
            return response?.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance)?.GetValue(response);
        }
    }
}
