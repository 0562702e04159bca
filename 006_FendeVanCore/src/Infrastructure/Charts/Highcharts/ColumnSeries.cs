/*
 * A column-chart series for the Series list of Highcharts. It holds its name, stack group, colour
 * and a list of named data points.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Infrastructure.Charts.Highcharts
{
    public class ColumnSeries : Series
    {
        public ColumnSeries() : base()
        {
            // Data starts as an empty list, so callers can add points without checking for null.
            Data = new List<ColumnSeriesData>();
        }

        public string Name
        {
            get;
            set;
        }

        public List<ColumnSeriesData> Data
        {
            get;
            set;
        }

        public string Stack
        {
            get;
            set;
        }

        public string Color
        {
            get;
            set;
        }
    }
}
