/*
 * The y axis carries only a Title, null unless assigned.
 */
namespace FendeVan.Core.Infrastructure.Charts.Highcharts
{
    public class YAxis
    {
        public Title Title { get; set; }
    }
}
