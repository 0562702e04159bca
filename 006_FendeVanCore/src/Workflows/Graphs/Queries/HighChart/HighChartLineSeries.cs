/*
 * Line series that adds a colour, marker settings and a step flag to the base series; the helper
 * turns the step flag on and markers off.
 */
namespace FendeVan.Core.Workflows.Graphs.Queries.HighChart
{
    public class HighChartLineSeries : HighChartBaseSeries
    {
#pragma warning disable 1591
        public string color { get; set; }
        public HighChartMarker marker { get; set; }
        public bool step { get; set; }
#pragma warning restore 1591
    }
}
