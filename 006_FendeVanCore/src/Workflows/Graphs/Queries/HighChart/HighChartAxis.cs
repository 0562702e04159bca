/*
 * Axis model for Highcharts charts. The axis holds optional limits, tick settings, side,
 * categories, a title and label formatting, with nested style objects. Nearly every member is
 * marked to be left out of Json.NET output when null, so an unset value falls back to the chart
 * library's default instead of being sent as null. The title text is the exception: it is written
 * even when null.
 */
using Newtonsoft.Json;

namespace FendeVan.Core.Workflows.Graphs.Queries.HighChart
{
    public class HighChartLabels
    {
#pragma warning disable 1591
        /// <summary>
        /// Left out when null; the y-axis builders always set a format.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string format { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public HighChartStyle style { get; set; }
#pragma warning restore 1591
    }

    public class HighChartStyle
    {
#pragma warning disable 1591
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string fontWeight { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string fontSize { get; set; }
#pragma warning restore 1591
    }

    public class HighChartTitle
    {
#pragma warning disable 1591
        /// <summary>
        /// Included even when null, so a title object with no text still serialises a text key.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public string text { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string align { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? offset { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? rotation { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? x { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? y { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public HighChartStyle style { get; set; }
#pragma warning restore 1591
    }

    public class HighChartAxis
    {
#pragma warning disable 1591
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? gridLineWidth { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? minorGridLineWidth { get; set; }
        /// <summary>
        /// Nullable limits are omitted when unset. The y-axis builders fix min at 0 and pass max
        /// through, so a null max is left for the chart to choose.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? min { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? max { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public HighChartTitle title { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public HighChartLabels labels { get; set; }
        /// <summary>
        /// Decimal so y axes can use fractional steps; the x-axis builder converts its int input to
        /// this type.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? tickInterval { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? tickLength { get; set; }
        /// <summary>
        /// True places the axis on the opposite side; the right y axis sets it and the left leaves
        /// it null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? opposite { get; set; }
        /// <summary>
        /// When set, the x axis uses these strings as labels instead of numeric positions.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string[] categories { get; set; }
#pragma warning restore 1591
    }
}
