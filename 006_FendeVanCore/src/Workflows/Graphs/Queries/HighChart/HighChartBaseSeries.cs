/*
 * Base series model shared by the line, column and area series. It holds a name, nullable data
 * points, the index of the y axis the series uses, and visibility flags.
 */
namespace FendeVan.Core.Workflows.Graphs.Queries.HighChart
{
    public class HighChartMarker
    {
#pragma warning disable 1591
        public bool enabled { get; set; }
#pragma warning restore 1591
    }

    public class HighChartBaseSeries
    {
#pragma warning disable 1591
        public string name { get; set; }
        /// <summary>
        /// Nullable entries let a point be empty without being treated as zero.
        /// </summary>
        public decimal?[] data { get; set; }
        /// <summary>
        /// Zero-based index into the chart's y-axis list: 0 is the left axis and 1 the right, as
        /// built by GetyAxis.
        /// </summary>
        public int yAxis { get; set; }
        public string id { get; set; }
        public string type { get; set; }
        public bool visible { get; set; }
        public bool showInLegend { get; set; }
#pragma warning restore 1591
    }
}
