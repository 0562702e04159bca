/*
 * One point in a column series, with a category name and an optional height.
 */
namespace FendeVan.Core.Infrastructure.Charts.Highcharts
{
    public class ColumnSeriesData
    {
        public string Name
        {
            get;
            set;
        }

        public double? Y
        {
            get;
            set;
        }
    }
}
