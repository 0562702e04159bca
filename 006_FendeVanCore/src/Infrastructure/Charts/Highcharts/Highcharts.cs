/*
 * The root of a Highcharts configuration. It groups the chart, credits, legend, title, tooltip,
 * plot options, axes and series objects into one tree that is serialized as a whole.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Infrastructure.Charts.Highcharts
{
    public class Highcharts
    {
        public Highcharts()
        {
            // Only Series is created here, so series can be appended right away. Every other
            // section stays null until a caller assigns it.
            Series = new List<Series>();
        }

        public Chart Chart
        {
            get;
            set;
        }

        public Credits Credits
        {
            get;
            set;
        }

        public Legend Legend
        {
            get;
            set;
        }

        public Title Title
        {
            get;
            set;
        }

        public Tooltip Tooltip
        {
            get;
            set;
        }

        public PlotOptions PlotOptions
        {
            get;
            set;
        }

        /// <summary>
        /// Typed as the base Series, so one list can hold ColumnSeries and other series kinds.
        /// </summary>
        public List<Series> Series
        {
            get;
            set;
        }

        public XAxis XAxis
        {
            get;
            set;
        }

        public YAxis YAxis
        {
            get;
            set;
        }
    }
}
