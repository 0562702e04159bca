/*
 * Turns the validation messages carried by a response into usage metrics, one per message, each
 * with the message's Key as its value. The shared fields come from the base resolver, rebuilt for
 * every message. The synchronous and asynchronous methods return the same list; the asynchronous
 * one awaits nothing.
 */
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.UsageMetrics
{
    public class WarningMessageUsageMetricResolver : BaseUsageMetricResolver
    {
   
        public WarningMessageUsageMetricResolver(object request, ICurrentInformationService currentInformationService, IDateTimeHelper dateTimeHelper) : base(request, currentInformationService, dateTimeHelper)
        {
        }

        public List<UsageMetric> GetUsageMetric(object response)
        {
            var listUsageMetric = new List<UsageMetric>();

            // The response is read by the property name ValidationMessages. A null value passes
            // the cast, but a list of another element type throws.
            var validationMessages = (List<ValidationMessage>)RequestHelper.GetResponseValue(response, "ValidationMessages");

            // Without messages the result is an empty list, never null.
            if (validationMessages != null)
            {
                foreach (var validationMessage in validationMessages)
                {
                    // Each message gets its own base metric, so each lookup of the agent, session
                    // and time runs once per message.
                    var usageMetric = base.GetUsageMetric();
                    usageMetric.MetricValue = validationMessage.Key;
                    listUsageMetric.Add(usageMetric);
                }
            }
       
            return listUsageMetric;
        }

        public async Task<List<UsageMetric>> GetUsageMetricAsync(object response)
        {
            var listUsageMetric = new List<UsageMetric>();

            var validationMessages = (List<ValidationMessage>)RequestHelper.GetResponseValue(response, "ValidationMessages");

            if (validationMessages != null)
            {
                foreach (var validationMessage in validationMessages)
                {
                    var usageMetric = base.GetUsageMetric();
                    usageMetric.MetricValue = validationMessage.Key;
                    listUsageMetric.Add(usageMetric);
                }
            }
            return listUsageMetric;
        }
    }
}
