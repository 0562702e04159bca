/*
 * Global chart options: a language block holding the thousands separator, plus optional
 * chart-level styling. The styling is left out of serialised output when unset.
 */
using Newtonsoft.Json;

namespace FendeVan.Core.Workflows.Graphs.Queries.HighChart
{
    public class HighChartLang
    {
        /// <summary>
        /// The helper sets this from the culture's currency group separator.
        /// </summary>
        public string thousandsSep { get; set; }
    }

    public class HighChartChart
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public HighChartStyle style { get; set; }
    }

    public class HighChartOptions
    {
#pragma warning disable 1591
        public HighChartLang lang { get; set; }
        /// <summary>
        /// Omitted when null; the helper never sets it.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public HighChartChart chart { get; set; }
#pragma warning restore 1591
    }
}
