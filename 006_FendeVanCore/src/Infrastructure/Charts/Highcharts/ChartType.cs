/*
 * Enum of the chart kinds the Chart options can name.
 */
namespace FendeVan.Core.Infrastructure.Charts.Highcharts
{
    public class ChartType
    {
        public enum Type
        {
            Pie,
            Column
        }
    }
}
