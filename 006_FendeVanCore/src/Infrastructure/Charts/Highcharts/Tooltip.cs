/*
 * Header and point format strings for tooltips, both null unless set.
 */
namespace FendeVan.Core.Infrastructure.Charts.Highcharts
{
    public class Tooltip
    {
        public string HeaderFormat { get; set; }
        public string PointFormat { get; set; }
    }
}
