/*
 * Chart plot options for pie settings and column stacking, each nested object and nullable value
 * staying null when not set.
 */
namespace FendeVan.Core.Infrastructure.Charts.Highcharts
{
    public class PlotOptions
    {
        /// <summary>
        /// Pie and Column are independent, and either may be null.
        /// </summary>
        public PlotOptionsPie Pie { get; set; }
        public PlotOptionsColumn Column { get; set; }
    }

    public class PlotOptionsColumn
    {
        public string Stacking { get; set; }
    }

    public class PlotOptionsPie
    {
        public bool? AllowPointSelect { get; set; }
        public string Cursor { get; set; }
        public PlotOptionsPieDataLabels DataLabels { get; set; }
        public bool? ShowInLegend { get; set; }
        /// <summary>
        /// A number here, whereas PieSeries.Size is a string.
        /// </summary>
        public double? Size { get; set; }
        public string InnerSize { get; set; }
        /// <summary>
        /// Point holds only Events, which holds only LegendItemClick as a string.
        /// </summary>
        public PlotOptionsPiePoint Point { get; set; }
    }

    public class PlotOptionsPieDataLabels
    {
        public bool? Enabled { get; set; }
        public string Format { get; set; }
    }

    public class PlotOptionsPiePoint
    {
        public PlotOptionsPiePointEvents Events { get; set; }
    }

    public class PlotOptionsPiePointEvents
    {
        public string LegendItemClick { get; set; }
    }
}
