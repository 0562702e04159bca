/*
 * Holds the chart-level options for a Highcharts configuration: the plot area's background, border
 * width and shadow, the chart type and the height. These are serialized to JSON with Newtonsoft.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace FendeVan.Core.Infrastructure.Charts.Highcharts
{
    public class Chart
    {
        public string PlotBackgroundColor
        {
            get;
            set;
        }

        public double? PlotBorderWidth
        {
            get;
            set;
        }

        public Shadow PlotShadow
        {
            get;
            set;
        }

        /// <summary>
        /// The true argument makes StringEnumConverter write camel-case text, so ChartType.Type.Pie
        /// is written as "pie" and Column as "column".
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter), true)]
        public ChartType.Type Type
        {
            get;
            set;
        }

        public string Height
        {
            get;
            set;
        }
    }
}
