/*
 * Data for one pie series: named points in Data plus size, inner size, label and legend options,
 * with nullable values left null when unset.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Infrastructure.Charts.Highcharts
{
    public class PieSeries : Series
    {
        public PieSeries()
        {
            // Data starts empty so points can be added without a null check.
            Data = new List<PieSeriesData>();
        }

        public string Name { get; set; }
        public List<PieSeriesData> Data { get; set; }
        public string Size { get; set; }
        public string InnerSize { get; set; }
        public PlotOptionsPieDataLabels DataLabels { get; set; }
        public bool? ShowInLegend { get; set; }
    }

    public class PieSeriesData
    {
        public string Name { get; set; }
        public double? Y { get; set; }
        public double? ExtraValue { get; set; }
    }
}
