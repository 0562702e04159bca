/*
 * Area-series model whose line and fill colours are expressed as linear gradients. A gradient
 * pairs direction coordinates with an array of stop entries.
 */
namespace FendeVan.Core.Workflows.Graphs.Queries.HighChart
{
    public class HighChartLinearGradient
    {
#pragma warning disable 1591
        public int x1 { get; set; }
        public int x2 { get; set; }
        public int y1 { get; set; }
        public int y2 { get; set; }
#pragma warning restore 1591
    }

    public class HighChartColor
    {
#pragma warning disable 1591
        public HighChartLinearGradient linearGradient { get; set; }
        /// <summary>
        /// Typed as object[] so each stop can be an [offset, colour] pair of strings.
        /// </summary>
        public object[] stops { get; set; }
#pragma warning restore 1591
    }


    public class HighChartAreaSeries : HighChartBaseSeries
    {
#pragma warning disable 1591
        public HighChartColor lineColor { get; set; }
        public HighChartColor color { get; set; }

        public HighChartMarker marker { get; set; }
#pragma warning restore 1591
    }
}
