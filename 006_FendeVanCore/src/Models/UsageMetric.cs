/*
 * Records one usage event: optional portfolio, policy and agent ids, the product and agent codes,
 * the agent role, host name, controller, metric type, one or two metric values and the date.
 */
using System;

namespace FendeVan.Core.Models
{
    public class UsageMetric
    {
        public int UsageMetricId { get; set; }

        public int? PortfolioId { get; set; }

        public int? PolicyId { get; set; }

        public int? AgentId { get; set; }

        public string ProductCode { get; set; }

        public string AgentCode { get; set; }

        public string AgentRole { get; set; }

        public string HostName { get; set; }

        public string Controller { get; set; }

        public int UsageMetricType { get; set; }

        /// <summary>
        /// The metric kind by name (UsageMetricTypeNew), "N/A" when the kind has no number.
        /// </summary>
        public string UsageMetricTypeNew { get; set; }

        /// <summary>
        /// Both metric values are strings, so numbers are stored as text too.
        /// </summary>
        public string MetricValue { get; set; }

        public string AdditionalMetricValue { get; set; }

        public DateTime Date { get; set; }
    }
}
