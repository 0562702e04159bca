/*
 * Column series that adds bar width, colour, stack grouping, drawing order and border width to the
 * base series.
 */
namespace FendeVan.Core.Workflows.Graphs.Queries.HighChart
{
    public class HighChartColumnSeries : HighChartBaseSeries
    {
#pragma warning disable 1591
        public int? pointWidth { get; set; }
        public string color { get; set; }
        public string stack { get; set; }
        public int zIndex { get; set; }
        public int borderWidth { get; set; }
#pragma warning restore 1591
    }
}
