/*
 * Turns the adjustment messages found in a response into usage metrics, one metric per message.
 * Each metric starts from the shared fields that the base resolver builds from the request, the
 * session and the clock. It then takes the message's Key as its value. The synchronous and
 * asynchronous methods produce the same list; the asynchronous one awaits nothing and completes
 * synchronously.
 */
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.UsageMetrics
{
    public class AdjustementMessageUsageMetricResolver : BaseUsageMetricResolver
    {

        public AdjustementMessageUsageMetricResolver(object request, ICurrentInformationService currentInformationService, IDateTimeHelper dateTimeHelper) : base(request, currentInformationService, dateTimeHelper)
        {
        }


        public List<UsageMetric> GetUsageMetric(object response)
        {
            var listUsageMetric = new List<UsageMetric>();

            // The property is read by name through RequestHelper. The cast accepts null but throws
            // if the value is some other type than a List of ValidationMessage.
            var validationMessages = (List<ValidationMessage>)RequestHelper.GetResponseValue(response, "AdjustmentMessages");

            // A missing or null message list gives an empty result rather than an error.
            if (validationMessages != null)
            {
                foreach (var validationMessage in validationMessages)
                {
                    // A fresh base metric is built per message, so entries never share an
                    // instance. With three messages, the agent and session lookups also run three
                    // times.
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

            var validationMessages = (List<ValidationMessage>) RequestHelper.GetResponseValue(response, "AdjustmentMessages");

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
